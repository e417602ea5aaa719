using System;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// 取回密码：库中只存密码的 MD5，所以给会员设一个新密码，并把它发到会员的 E-mail（邮件队列）
	/// </summary>
	public class GetPassword : CalveLiaControlFullPage
	{
		protected TextBox Email;
		protected Button Submit;
		protected Literal ErrorEmail;
		protected Panel EditTable;
		protected Panel SuccessSend;

		protected void Page_Load(object sender, EventArgs e)
		{
			BinderTitle(Language.Member_RepossessPassword_PageTitle);
		}

		protected void Submit_Click(object sender, EventArgs e)
		{
			User user = new User(Email.Text.Trim());
			if (user.ID == 0)
			{
				ErrorEmail.Text = Language.Login_Inexistent_Email;
				return;
			}
			string password = Utils.CYVORIARan.Next(100000, 1000000).ToString();
			user.SetNewPassword(password);
			user.Update();
			MailQueue mq = new MailQueue();
			mq.FromAddress = new TalleLor.Components.Configs.OtherConfig().SmtpAccount;
			mq.FromName = new TalleLor.Components.Configs.BasicConfig().ShopName;
			mq.ToName = user.Email;
			mq.ToAddress = user.UserEmail != "" ? user.UserEmail : user.Email;
			mq.Subject = Language.Member_RepossessPassword_EmailTitle;
			mq.Body = Language.Member_RepossessPassword_Appellation + "<br>" + Language.Member_RepossessPassword_EmailBody + password;
			mq.Insert();
			EditTable.Visible = false;
			SuccessSend.Visible = true;
		}
	}
}
