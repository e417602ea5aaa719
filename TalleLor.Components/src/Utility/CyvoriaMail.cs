using System;

namespace TalleLor.Components.Utility
{
	/// <summary>
	/// 网店发信：TestEmail 的 SMTP 发送，SmtpServer 为 "服务器[:端口]"
	/// </summary>
	public class CyvoriaMail : TestEmail
	{
		/// <summary>
		/// 正文为 HTML
		/// </summary>
		public bool IsHtml = false;

		public string SmtpServer
		{
			set { MailDomain = value; }
		}

		public string SmtpServerUserName
		{
			set { MailServerUserName = value; }
		}

		public string SmtpServerPassword
		{
			set { MailServerPassWord = value; }
		}

		public new bool Send()
		{
			if (IsHtml)
			{
				HtmlBody = Body;
				Body = null;
			}
			return base.Send();
		}
	}
}
