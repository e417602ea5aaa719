/*
 * Admin page that shows a user's email and join date and saves an edited email. The User is
 * rebuilt from the "userid" query value on every request, so save_ServerClick writes to the same
 * record that was shown. Only the email goes back through Update; the other inputs are neither
 * filled nor read here.
 */
namespace TalleLor.Web.Admin
{
    using TalleLor.Components;
    using TalleLor.Components.Business;
    using TalleLor.Components.Utility;
    using TalleLor.Components.WebBase;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class UserDetail : CalveLiaAdminPage
    {
        protected HtmlInputText name;
        protected HtmlInputText realName;
        protected HtmlInputRadioButton sex;
        protected HtmlInputText birthday;
        protected HtmlInputText email;
        protected HtmlInputText Address;
        protected HtmlInputText ZipCode;
        protected HtmlInputText Mobile;
        protected HtmlInputText Telephone;
        protected HtmlInputText joinDate;
        protected HtmlInputButton save;
        protected HtmlInputText ip;
        private User u;

        private void Page_Load(object sender, EventArgs e)
        {
            // A missing "userid" converts to 0.
            this.u = new User(Convert.ToInt32(base.Request.QueryString["userid"]));
            if (!base.IsPostBack)
            {
                // The fields are filled only on the first request, so an edited email is not
                // overwritten before save_ServerClick reads it.
                this.InitData();
            }
        }

        private void InitData()
        {
            this.email.Value = this.u.Email;
            this.joinDate.Value = this.u.JoinDate.ToString();
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.save.ServerClick += new EventHandler(this.save_ServerClick);
        }

        private void save_ServerClick(object sender, EventArgs e)
        {
            this.u.Email = this.email.Value;
            this.u.Update();
            MessageBox.Show(base.Page, "修改成功！");
        }
    }
}
