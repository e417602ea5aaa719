using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 后台登录（Admin/Index.aspx 未登录时载入）
	/// </summary>
	public class Login : System.Web.UI.UserControl
	{
		protected HtmlForm Form1;
		protected TextBox UserName;
		protected TextBox UserPassword;
		protected TextBox CheckCode;
		protected Button LoginIn;
		protected Literal Message;

		protected void LoginIn_Click(object sender, EventArgs e)
		{
			if (!ValidateCodeBase.CheckCode(CheckCode.Text.Trim()))
			{
				Message.Text = "验证码不正确！";
				return;
			}
			TalleLor.Components.Business.Admin ad = new TalleLor.Components.Business.Admin(UserName.Text.Trim());
			if (!ad.CheckPassword(UserPassword.Text))
			{
				Message.Text = "用户名或密码不正确！";
				return;
			}
			ad.LastActiveTime = DateTime.Now;
			ad.SetCookie(true);
			Response.Redirect("Index.aspx");
		}
	}
}
