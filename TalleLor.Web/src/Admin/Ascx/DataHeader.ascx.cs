/*
 * A user control whose load and init handlers do nothing, so its output comes only from its
 * markup.
 */
namespace TalleLor.Web.Admin.Ascx
{
    using System;
    using System.Web.UI;

    public class DataHeader : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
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
