/*
 * Full-page control shown after a member registers. On load it sets the page title from the
 * registration-success text in the current language.
 */
namespace TalleLor.Web.Skin
{
    using TalleLor.Components.WebBase;
    using System;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class RegisterOk : CalveLiaControlFullPage
    {
		  protected System.Web.UI.HtmlControls.HtmlForm form;
        protected MainHeader MainHeader;
        protected MainFooter MainFooter;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The title comes from the language resource, so it changes with the site language.
            base.BinderTitle(base.Language.Member_Register_SuccessPageTitle);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
