/*
 * Handles member login. Page_Load fills the header, builds the register link (forwarding any Url
 * query value), focuses the email box on first load and wires Enter-key handling. On submit, the
 * verification code is checked, forum data is pulled for the email, and the user is loaded and the
 * password checked. On success a cookie is set, the login is logged, and the login count and last
 * login time are saved. The browser then goes to the Url value only if IsLocalUrl accepts it,
 * otherwise to MemberShip.aspx.
 */
using System;
using System.Text;
using System.Web;
using System.Security.Cryptography;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TalleLor.Components;
using TalleLor.Components.Utility;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// Login 的摘要说明。
	/// </summary>
	public class Login : CalveLiaControlFullPage
	{
		protected System.Web.UI.HtmlControls.HtmlInputText EmailAddress;
		protected System.Web.UI.HtmlControls.HtmlInputText Password;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit;
		protected System.Web.UI.WebControls.RequiredFieldValidator REmailAddress;
		protected System.Web.UI.WebControls.RegularExpressionValidator ReEmailAddress;
		protected System.Web.UI.WebControls.Literal ErrorPassword;
		protected System.Web.UI.WebControls.Literal ErrorEmail;
		protected System.Web.UI.WebControls.RequiredFieldValidator RPassword;
		protected System.Web.UI.WebControls.TextBox ValidateCode;
		protected System.Web.UI.HtmlControls.HtmlAnchor RegisterLink;
		protected System.Web.UI.WebControls.Literal HeaderTitle;
		protected System.Web.UI.WebControls.Literal HeaderBulletinDate;
		protected System.Web.UI.WebControls.Literal HeaderKeyWords;
		protected System.Web.UI.WebControls.Literal HeaderDescription;
		protected System.Web.UI.HtmlControls.HtmlForm form;
		protected MainHeader MainHeader;
		protected System.Web.UI.WebControls.RequiredFieldValidator RValidateCode;
		protected System.Web.UI.WebControls.Literal InValidateCode;
		protected MainFooter MainFooter;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			BinderLiteral(HeaderTitle,this.Language.Member_Login_PageTitle);
			BinderLiteral(HeaderBulletinDate,DateTime.Now.ToString("d"));

			InitRegisterLink();
            if (!IsPostBack)
            {
                StringBuilder Route = new StringBuilder();
                Route.Append("<script language=javascript>");
                Route.Append("window.onload = function(){");
                Route.Append("document.getElementById(\"" + this.EmailAddress.ClientID + "\").focus();}");
                Route.Append("</script>");
                String text = Route.ToString();
                this.Page.RegisterStartupScript("Setfirstfocus", text);
            }
			// Each of these controls may be absent from the markup, so each is null-checked before
			// use.
			if(ReEmailAddress != null)
			{
				// Disabling the format validator leaves only the required-field check on the email
				// address.
				ReEmailAddress.Enabled = false;
			}
			if(Password != null)
			{
				Password.Attributes["onkeydown"] = string.Format("return checkMemberLogin(this,'{0}')",this.Submit.ClientID);
			}
			if(this.ValidateCode != null)
			{
				ValidateCode.Attributes["onkeydown"] = string.Format("return checkMemberLogin(this,'{0}')",this.Submit.ClientID);
			}
		}
		
		private void InitRegisterLink()
		{
			if(this.Request.QueryString["Url"] != null)
			{
				// The incoming Url is URL-encoded so it survives as a single query value of the
				// register page.
				BinderHtmlAnchor(this.RegisterLink,"../../Register.aspx?Url="+HttpUtility.UrlEncode(this.Request.QueryString["Url"]),false);
			}
			else
			{
				BinderHtmlAnchor(this.RegisterLink,"../../Register.aspx",false);
			}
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Submit.ServerClick += new System.EventHandler(this.Submit_ServerClick);
		}
		#endregion
		
		/// <summary>
		/// 检测验证码效验是否正确
		/// </summary>
		/// <returns>是否正确</returns>
		private bool IsValidate()
		{
			bool isValid=false;
			// Without a verification-code control no code is required and the check passes.
			if(ValidateCode == null)
			{
				isValid = true;
			}
			else
			{
				if(!ValidateCodeBase.CheckCode(ValidateCode.Text))
				{
					InValidateCode.Text = this.Language.Member_Register_VerifyCodeError;
				}
				else
				{
					isValid = true;
				}
			}
			return isValid;
		}
		
		private void Submit_ServerClick(object sender, System.EventArgs e)
		{
			if(IsValidate())
			{
				string strEmail=this.EmailAddress.Value.Trim();
				string strPass=this.Password.Value;
				// Forum data is fetched before the local lookup by the same email.
				UserInfoFromBbs(strEmail);
				User u=new User(strEmail);
				// A user ID of 0 means no account matched the email.
				if(u.ID==0)
				{
					ErrorEmail.Text 		  = this.Language.Login_Inexistent_Email;
				}
				else
				{
					if(!u.CheckPassWord(strPass))
					{
						ErrorPassword.Text    = this.Language.Login_Error_Password;
					}
					else
					{
						// The cookie is set before the log entry and the count and last-time
						// update are saved.
						u.SetCookie();
						Log mylog = new Log();
						mylog.UserID = u.ID;
						mylog.LoginDate = DateTime.Now;
						mylog.LoginIP   = this.Request.UserHostAddress;
						mylog.Insert();
						u.LoginCount += 1;
						u.LastLoginTime = DateTime.Now;
						u.Update();
						// The target is used only if IsLocalUrl accepts it, and it is escaped with
						// JavaScriptStringEncode before being placed in the quoted script string.
						if(this.Request.QueryString["Url"] != null && IsLocalUrl(this.Request.QueryString["Url"]))
						{
							Utils.ResponseJavascript("window.location = '"+HttpUtility.JavaScriptStringEncode(this.Request.QueryString["Url"])+"'");
						}
						else
						{
							Utils.ResponseJavascript("window.location = 'MemberShip.aspx?c=1'");
						}
					}
				}
			}
		}
		
		protected override int PageType
		{
			get
			{
				// Identifies this page as type 6 to the base page.
				return 6;
			}
		}
		
		/// <summary>
		/// 从论坛提取用户信息
		/// </summary>
		/// <param name="email">Email</param>
		private void UserInfoFromBbs(string email)
		{
			BbsBase.Current.GetBbsToUserInfo(email);
		}

		/// <summary>
		/// 判断地址是否为本站相对地址
		/// </summary>
		internal static bool IsLocalUrl(string url)
		{
			// Tabs, CR and LF are removed, then empty values and values starting with "//", "/\"
			// or "\" are rejected.
			string u = url.Trim().Replace("\t","").Replace("\r","").Replace("\n","");
			if(u.Length == 0 || u.StartsWith("//") || u.StartsWith("/\\") || u.StartsWith("\\"))
			{
				return false;
			}
			int end = u.IndexOfAny(new char[]{'/','?','#'});
			string head = end >= 0 ? u.Substring(0,end) : u;
			return head.IndexOf(':') < 0;
		}
	}
}
