/*
 * Edits the outgoing mail settings: the SMTP server, account and password kept in OtherConfig,
 * plus the UseJmail flag in the basic config that the two radio buttons choose between. The form
 * is filled on the first load and again after each save. The test button saves first, then sends a
 * plain-text message with those same values to the typed address, and shows either success or the
 * mail object's error text along with its log.
 */
namespace TalleLor.Web.Admin.Ascx
{
	using System;

	using System.Web.UI.WebControls;

	using TalleLor.Components;
	using TalleLor.Components.Utility;
	using TalleLor.Components.WebBase;

	using TalleLor.Components.Business;
	using TalleLor.Components.Business.Configs;
	using TalleLor.Components.Configs;


	public class EmailSetting : System.Web.UI.UserControl
	{
		#region UI Controls
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.RadioButton emailDefault;
		protected System.Web.UI.WebControls.RadioButton emailJmail;
		protected System.Web.UI.HtmlControls.HtmlInputText SmtpServer;
		protected System.Web.UI.WebControls.RequiredFieldValidator RSmtpServer;
		protected System.Web.UI.HtmlControls.HtmlInputText SmtpAcount;
		protected System.Web.UI.WebControls.RequiredFieldValidator RSmtpAcount;
		protected System.Web.UI.HtmlControls.HtmlInputPassword SmtpPassword;
		protected System.Web.UI.WebControls.TextBox EmailTest;
		protected System.Web.UI.WebControls.Button TestEmail;
		protected System.Web.UI.WebControls.Label ErrorMessage;
		protected System.Web.UI.WebControls.Button SaveEmail;
		protected System.Web.UI.WebControls.TextBox test;
		#endregion
		#region Event

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// Only the string "1" selects the emailJmail option; any other or missing value
				// selects emailDefault.
				emailJmail.Checked=Convert.ToString(Config.Current.BasicInfo[BasicConfigNames.UseJmail])=="1";
				emailDefault.Checked=!emailJmail.Checked;
				InitData();
			}
		}

		#endregion


		#region Initialize Data
		private void InitData()
		{
			Config c=Config.Current;
			OtherConfig oc=new OtherConfig();
			SmtpServer.Value=oc.SmtpServer;
			SmtpAcount.Value =oc.SmtpAccount;
			// A password input does not render its value back to the browser, so a startup script
			// fills it in on the client; ScriptString keeps the stored password from breaking out
			// of the single-quoted script string.
			Page.RegisterStartupScript("xxx","<script>document.getElementById('"+SmtpPassword.ClientID+"').value='" + ScriptString(oc.SmtpPassword) +"'</script>") ;
		}

		private static string ScriptString(string s)
		{
			if(s == null) return "";
			System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
			foreach(char ch in s)
			{
				if(ch < 128 && char.IsLetterOrDigit(ch)) sb.Append(ch);
				else sb.Append("\\u").Append(((int)ch).ToString("x4"));
			}
			return sb.ToString();
		}
		#endregion

		#region Web Form 设计器生成的代码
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

		}
		#endregion


		#region Deal
		protected void SaveEmail_Click(object sender, System.EventArgs e)
		{
			Save();
			InitData();
			MessageBox.Show(Page,"保存成功");
		}

		private void Save()
		{
			OtherConfig oc=new OtherConfig();
			oc.SmtpServer=SmtpServer.Value ;
			oc.SmtpAccount =SmtpAcount.Value ;
			oc.SmtpPassword=SmtpPassword.Value ;
			oc.Update();
			Config c=Config.Current;
			// Stores "0" when the default option is checked and "1" otherwise, which is the
			// inverse of the test in Page_Load.
			c.BasicInfo[BasicConfigNames.UseJmail]=emailDefault.Checked?"0":"1";
			c.Update();
		}
		protected void TestEmail_Click(object sender, System.EventArgs e)
		{
			// Saving before sending makes the test use exactly the stored settings; InitData then
			// refills the password field, which a postback leaves empty.
			Save();
			InitData();

			CyvoriaMail testMail=new CyvoriaMail();
			testMail.From=SmtpAcount.Value ;
			testMail.FromName="邮件测试";
			testMail.AddRecipient(EmailTest.Text);
			testMail.RecipientName="极速网店邮件测试";
			testMail.Subject="极速网店邮件测试";
			testMail.Body="您好:收到此邮件,说明您的极速网店邮件设置没有问题,您的用户完全可以收到您发送的邮件!";
				
			testMail.IsHtml=false;
			testMail.SmtpServerUserName =SmtpAcount.Value ;
			testMail.SmtpServerPassword =SmtpPassword.Value ;
			testMail.SmtpServer =SmtpServer.Value ;
			if(testMail.Send())
			{
				ErrorMessage.Text="邮件已发送成功，请到您的信箱里查收！";
			}
			else
			{
				ErrorMessage.Text=testMail.ErrorMessage;
			}
			test.Text = testMail.Logs;
		}
		#endregion
	}
}
