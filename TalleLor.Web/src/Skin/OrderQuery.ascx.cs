/*
 * A user control holding only header, left menu and footer fields, with empty handlers, so its
 * output comes from its markup and those child controls.
 */
namespace TalleLor.Web.Skin
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public class OrderQuery : System.Web.UI.UserControl
    {
        protected MainHeader Header1;
        protected LeftMenu LeftMenu1;
        protected MainFooter MainFooter1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {

        }
    }
}
