/*
 * Login box that shows the login panel, or shows the member's email and new-message count when a
 * UserInfo cookie is present. On submit it first calls UserInfoFromBbs for the email, then looks
 * up the user locally and checks the password. A successful login sets the cookie, writes a Log
 * row, raises LoginCount and reloads the same URL. Quit clears the cookie and goes to Index.aspx.
 * A client check, registered once per page, stops the submit when either field is empty.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Utility;
using TalleLor.Components.Business;


namespace TalleLor.Web.Skin
{	
	public class IndexLogin : TalleLor.Components.WebBase.CalveLiaControl
	{
		#region UI Controls
		protected TextBox Name;
		protected Panel Login;
		protected Literal UserEmail;
		protected LinkButton Quit;
		protected Panel LoginSuccess;
		protected TextBox Password;
		protected Button IndexSubmit;
		protected HyperLink siteMessage;
		#endregion
		#region Events
		/// <summary>
		/// The ClientIDs are written into the onclick without quotes, so CheckLogin receives them
		/// as names that the browser resolves to the input elements.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			// repeate login check
			IndexSubmit.Attributes.Add("onclick", "return CheckLogin(" + Name.ClientID + "," + Password.ClientID + ");");
				
			// reset login flag
			if(Cookie.GetCookie("UserInfo") != null)
			{
				Login.Visible = false;
				LoginSuccess.Visible = true;
				UserEmail.Text = TalleLor.Components.Business.User.GetUserCookie(1);
				SiteMessage siteMessageBus = new SiteMessage();
				if(siteMessage != null)
				{
					// Appends the new-message count in brackets to the link text, such as "(3)",
					// using the user ID from cookie value 0.
					siteMessage.Text += "(" + siteMessageBus.GetUserNewMessageCount(TalleLor.Components.Utils.GetID(TalleLor.Components.Business.User.GetUserCookie(0))).ToString()+")";
					siteMessage.NavigateUrl = "../../MemberShip.aspx?c=12";
				}
			}
			InitCheckLogin();
		}


		//客户端脚本
		private void InitCheckLogin()
		{
			// The key makes the function appear only once per page, even when several of these
			// controls are on it.
			if (!Page.IsClientScriptBlockRegistered("CheckLogin"))
			{
				System.Text.StringBuilder key=new System.Text.StringBuilder();
				key.Append("<script >");
				key.Append("function CheckLogin(n,p){");
				key.Append("var name = n.value;");
				key.Append("var pass = p.value;");
				key.Append("var emailReg = /^\\w+([-+.]\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*$/; ");
				key.Append("var flag = true;");
				// flag stops checking after the first empty field, so only one alert shows and
				// focus goes to that field.
				key.Append("if((name == '' || isNull(name)) && flag){");
				key.Append("alert('"+Language.Login_Empty_Email+"');n.focus();flag = false;}");
				key.Append("if((pass == '' || isNull(pass)) && flag){");
				key.Append("alert('"+Language.Login_Empty_Password+"');p.focus();flag = false;}");
				key.Append("return flag;}");
				key.Append("</script>");
				string script=key.ToString();
				Page.RegisterClientScriptBlock("CheckLogin",script);
			}
		}
		#endregion

		#region Web Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			if(Password != null) Password.TextChanged += new EventHandler(Password_TextChanged);
			if(Quit != null) Quit.Click += new EventHandler(Quit_Click);
			if(IndexSubmit != null) IndexSubmit.Click+=new EventHandler(Submit_Click);

		}
		#endregion

		#region Deal
		private void Submit_Click(object sender, EventArgs e)
		{
		
			string email = Name.Text.Trim();
			// if not exit. create local account and authentication

			UserInfoFromBbs(email);

			TalleLor.Components.Business.User user = new TalleLor.Components.Business.User(email);
			if(user.ID == 0)
			{
				//No exitence
				MessageBox.Show(Page,Language.Login_Inexistent_Email);
			}
			else
			{
				if(!user.CheckPassWord(Password.Text.Trim()))
				{
					//Error password
					MessageBox.Show(Page,Language.Login_Error_Password);
				}
				else
				{

					user.SetCookie();

					// Add Log
					Log log=new Log();
					// Each successful login writes one Log row and raises LoginCount by one;
					// UserLogInfo undoes both when it deletes that row.
					log.UserID=user.ID;
					log.LoginDate=System.DateTime.Now;
					log.LoginIP=Request.UserHostAddress;
					log.Insert();
					// Update User
					user.LoginCount++;
					user.LastLoginTime=System.DateTime.Now;
					user.Update();

					// The redirect that follows reloads the page so the next request can read the
					// new cookie; these panel changes are never rendered.
					Login.Visible = false;
					UserEmail.Text = user.Email;
					LoginSuccess.Visible = true;
					// Redirect
					Response.Redirect(Request.Url.ToString()) ;
				}
			}
		}
		private void Quit_Click(object sender, EventArgs e)
		{
			Cookie.ClearCookie("UserInfo");
			Response.Redirect("Index.aspx");
		}
		#endregion
		

		private void Password_TextChanged(object sender, EventArgs e)
		{
		
		}

		private void UserInfoFromBbs(string email)
		{
			BbsBase bbs=BbsBase.Current;

			bbs.GetBbsToUserInfo(email);
		}
	}
}
