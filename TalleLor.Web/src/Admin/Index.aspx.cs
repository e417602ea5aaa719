/*
 * Entry page of the admin area: each load adds either the login control or the admin index control
 * to the page, depending on Admin.CheckAdminLogin.
 */
namespace TalleLor.Web.Admin
{
    using TalleLor.Components;
    using TalleLor.Components.Business;
    using TalleLor.Components.WebBase;
    using System;

    public class Index : CalveLiaPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.SmartNavigation = false;
            this.LoadControl();
        }

        protected override void OnInit(EventArgs e)
        {
            // This is set before base.OnInit, so it is already in place while the base page
            // initializes.
            Utils.CurrentFolderLayer = 1;
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }

        public void LoadControl()
        {
            System.Web.UI.UserControl child;
            // When no admin is logged in, the login control takes the place of the index control.
            if (!Admin.CheckAdminLogin())
            {
                child = (System.Web.UI.UserControl)this.Page.LoadControl("Ascx/Login.ascx");
            }
            else
            {
                child = (System.Web.UI.UserControl)this.Page.LoadControl("Ascx/Index.ascx");
            }
            base.Controls.Add(child);
        }
    }
}
