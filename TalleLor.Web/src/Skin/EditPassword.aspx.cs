/*
 * Member page for changing a password. Page_Load sets the title and shows the value from
 * GetUserCookie(1). Save_Click reloads that user, checks the old password and stores the new one.
 * It then swaps the form for a success panel and passes the user to BbsBase.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
namespace TalleLor.Web.Skin
{
	/// <summary>
	/// EditPassword 的摘要说明。
	/// </summary>
	public class EditPassword : CalveLiaControlFullPage
	{
		protected System.Web.UI.WebControls.Literal HeaderTitle;
		protected System.Web.UI.WebControls.Literal HeaderBulletinDate;
		protected System.Web.UI.WebControls.Literal HeaderKeyWords;
		protected System.Web.UI.WebControls.Literal HeaderDescription;
		protected MainHeader MainHeader;
		protected LeftMenu LeftMenu;
		protected MainFooter MainFooter;

		protected System.Web.UI.WebControls.TextBox OldPassword;
		protected System.Web.UI.WebControls.TextBox NewPassword;
		protected System.Web.UI.WebControls.TextBox RePassword;
		protected System.Web.UI.WebControls.Button Save;
		protected System.Web.UI.WebControls.Literal ErrorPassword;
		protected System.Web.UI.WebControls.Panel SuccessEdit;
		protected System.Web.UI.WebControls.Panel EditTable;
		protected System.Web.UI.WebControls.Literal CurrentUser;
		protected System.Web.UI.WebControls.CompareValidator CpRePassword;
		protected System.Web.UI.WebControls.RequiredFieldValidator ROldPassword;
		protected System.Web.UI.WebControls.RequiredFieldValidator RNewPassword;
		protected System.Web.UI.WebControls.RequiredFieldValidator RRePassword;
		

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			BinderTitle(Language.Member_Password_PageTitle);
			BinderLiteral(CurrentUser,TalleLor.Components.Business.User.GetUserCookie(1).ToString());
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.Save.Click += new System.EventHandler(this.Save_Click);

		}
		#endregion

		private void Save_Click(object sender, System.EventArgs e)
		{
			User user=new User(TalleLor.Components.Business.User.GetUserCookie(1).ToString());
			// A wrong old password shows the error text and returns before anything is written.
			if(!(user.CheckPassWord(OldPassword.Text)))
			{
				ErrorPassword.Text=Language.Member_Password_Error;
				return;
			}
			user.SetNewPassword(NewPassword.Text);
			user.Update();
			// Cleared after Update, so the new password is stored before the UserInfo cookie is
			// dropped.
			TalleLor.Components.Utility.Cookie.ClearCookie("UserInfo");
			SuccessEdit.Visible=true;
			SuccessEdit.Height=400;
			EditTable.Visible=false;
			// Runs last, after SetNewPassword and Update, so BbsBase.Current receives the user
			// object already holding the new password.
			BbsBase.Current.UpdateBbsInfo(user);
		}

	}
}
