/*
 * Lets a signed-in member change the email on their account after confirming their password. The
 * user is looked up from User.GetUserCookie(1) when the form is filled on first load and again in
 * Save_Click. A successful change saves the user, clears the UserInfo cookie and swaps the form
 * for the success panel. It then passes the old email to BbsBase.UpdateBbsInfo.
 */
namespace TalleLor.Web.Skin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components;
	using TalleLor.Components.Utility;
	using TalleLor.Components.WebBase;
	using TalleLor.Components.Configs;
	using TalleLor.Components.Business;

	public class EditEmail : CalveLiaControlFullPage
	{
		protected System.Web.UI.WebControls.TextBox OldEmail;
		protected System.Web.UI.WebControls.TextBox Password;
		protected System.Web.UI.WebControls.TextBox NewEmail;
		protected System.Web.UI.WebControls.TextBox NewEmailAgain;
		protected System.Web.UI.WebControls.Button Save;
		protected System.Web.UI.WebControls.Literal ErrorPassword;
		protected System.Web.UI.WebControls.Panel SucceessEdited;
		protected System.Web.UI.WebControls.Panel EditTable;		
		protected System.Web.UI.WebControls.Literal CurrentUser;
		protected System.Web.UI.WebControls.Literal ExistEmail;

        protected System.Web.UI.WebControls.Literal HeaderTitle;
        protected System.Web.UI.WebControls.Literal HeaderBulletinDate;
        protected System.Web.UI.WebControls.Literal HeaderKeyWords;
        protected System.Web.UI.WebControls.Literal HeaderDescription;

        protected System.Web.UI.HtmlControls.HtmlForm form;

        protected MainHeader MainHeader;
        protected LeftMenu LeftMenu;
        protected System.Web.UI.WebControls.RequiredFieldValidator ROldEmail;
        protected System.Web.UI.WebControls.RegularExpressionValidator ReOldEmail;
        protected System.Web.UI.WebControls.RequiredFieldValidator RPassword;
        protected System.Web.UI.WebControls.RequiredFieldValidator RNewEmail;
        protected System.Web.UI.WebControls.RegularExpressionValidator ReNewEmail;
        protected System.Web.UI.WebControls.RequiredFieldValidator RNewEmailAgain;
        protected System.Web.UI.WebControls.RegularExpressionValidator ReNewEmailAgain;
        protected System.Web.UI.WebControls.CompareValidator CpNewEmailAgain;

        protected MainFooter MainFooter;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The three email format validators are switched off on every load, leaving the
            // required and compare checks.
            ReNewEmail.Enabled = false;
            ReNewEmailAgain.Enabled = false;
            ReOldEmail.Enabled = false;

            BinderTitle(Language.Member_EditEmail_PageTitle);
			
            if(! IsPostBack)
            {
                InitData();
            }

        }
        private void InitData()
        {
            // The user name shown is the same cookie value that selects the record loaded below.
            BinderLiteral(CurrentUser ,TalleLor.Components.Business.User.GetUserCookie(1).ToString());

            User user=new User(TalleLor.Components.Business.User.GetUserCookie(1).ToString());
            OldEmail.Text=user.Email;
        }

        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    
            this.Save.Click += new System.EventHandler(this.Save_Click);
            this.ID="Table1";
        }

        private void Save_Click(object sender, System.EventArgs e)
        {
            User user=new User(TalleLor.Components.Business.User.GetUserCookie(1).ToString());
            // The old email is captured before it is overwritten, because BbsBase is given it as
            // OldUserName after the save.
            string oldEmail=user.Email;
			if(!user.CheckPassWord(Password.Text))
			{
				// A wrong password only sets the error text and leaves the email unchanged.
				ErrorPassword.Text =Language.Login_Error_Password;
			}
			else
			{
				// When CheckUser returns false, only the existing-email message is shown and
				// nothing is saved.
				if(user.CheckUser(NewEmail.Text))		
				{
					user.Email=NewEmail.Text;
					user.Update();
					//清空客户端的cookie
					Cookie.ClearCookie("UserInfo");
					// After saving, the edit table is hidden in favour of the success panel.
					EditTable.Visible=false;
					SucceessEdited.Visible=true;		

					//编辑用户信息后更新用户信息
					BbsBase bbsBase=BbsBase.Current;
					bbsBase.OldUserName=oldEmail;
					bbsBase.UpdateBbsInfo(user);

				}
				else
				{
					ExistEmail.Text=Language.Member_EditEmail_ExistEmail;
				}

			}
        }
    }
}
