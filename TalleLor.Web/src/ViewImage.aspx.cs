/*
 * Page with no server-side logic of its own: its init hook and Page_Load are empty, so what it
 * serves comes from its markup.
 */
namespace TalleLor.Web
{
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class ViewImage : Page
    {
        protected HtmlForm Form1;

        private void InitializeComponent()
        {
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
