/*
 * Member registration control: it fills the birth date and region lists, registers client scripts
 * for first focus, city selection and the service clause display, and on submit creates the
 * account. Submit_ServerClick goes on only when the page validators and the verification code pass
 * and no user with that email exists. It then inserts the user, passes it to BbsBase, sets the
 * login cookie, logs the login, optionally saves a UserDetail row, calls RegisterOKEamil and
 * redirects to a local return URL or RegisterOk.aspx.
 */
namespace TalleLor.Web.Skin
{
    using System;
    using System.Text;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using TalleLor.Components;
    using TalleLor.Components.Business;
    using TalleLor.Components.WebBase;
    using TalleLor.Components.Utility;

	/// <summary>
	///		会员注册 的摘要说明。
	/// </summary>
	public class Register : CalveLiaControl
	{
		protected System.Web.UI.WebControls.Literal HeaderTitle;
		protected System.Web.UI.HtmlControls.HtmlForm form;
		protected MainHeader MainHeader;
		protected System.Web.UI.WebControls.TextBox Email;
		protected System.Web.UI.WebControls.RequiredFieldValidator REmail;
		protected System.Web.UI.WebControls.Literal ExitEmail;
		protected System.Web.UI.WebControls.TextBox BEmail;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator BCEmail;
		protected System.Web.UI.WebControls.TextBox Password;
		protected System.Web.UI.WebControls.RequiredFieldValidator RPassword;
		protected System.Web.UI.WebControls.TextBox PasswordAgain;
		protected System.Web.UI.WebControls.RequiredFieldValidator RPasswordAgain;
		protected System.Web.UI.WebControls.CompareValidator CpPassword;
		protected System.Web.UI.WebControls.TextBox ValidateCode;
		protected System.Web.UI.WebControls.RequiredFieldValidator RValidateCode;
		protected System.Web.UI.WebControls.Literal InValidateCode;
		protected System.Web.UI.WebControls.CheckBox isAddInfo;
		protected System.Web.UI.WebControls.TextBox realName;
		protected System.Web.UI.WebControls.DropDownList identity;
		protected System.Web.UI.WebControls.TextBox identityCard;
		protected System.Web.UI.WebControls.RadioButton man;
		protected System.Web.UI.WebControls.RadioButton women;
		protected System.Web.UI.WebControls.TextBox year;
		protected System.Web.UI.WebControls.DropDownList month;
		protected System.Web.UI.WebControls.DropDownList day;
		protected System.Web.UI.WebControls.DropDownList country;
		protected System.Web.UI.WebControls.DropDownList state;
		protected System.Web.UI.HtmlControls.HtmlSelect city;
		protected System.Web.UI.WebControls.TextBox address;
		protected System.Web.UI.WebControls.TextBox zipCode;
		protected System.Web.UI.WebControls.RegularExpressionValidator ReZipCode;
		protected System.Web.UI.WebControls.TextBox mobile;
		protected System.Web.UI.WebControls.RegularExpressionValidator ReMobile;
		protected System.Web.UI.WebControls.TextBox telphone1;
		protected System.Web.UI.WebControls.TextBox telphone2;
		protected System.Web.UI.WebControls.TextBox telphone3;
		protected System.Web.UI.WebControls.TextBox ServerClause;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit;
		protected MainFooter MainFooter;
		protected System.Web.UI.HtmlControls.HtmlInputHidden cityHidden;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Literal HeaderDescription;
		protected System.Web.UI.WebControls.Literal HeaderKeyWords;
		protected System.Web.UI.WebControls.RequiredFieldValidator ReName;
		protected System.Web.UI.WebControls.RegularExpressionValidator ReYear;
		protected System.Web.UI.WebControls.RegularExpressionValidator ReMonth;
		protected System.Web.UI.WebControls.RegularExpressionValidator ReDay;
		protected System.Web.UI.WebControls.RegularExpressionValidator ReEmail;
		protected System.Web.UI.WebControls.Literal HeaderBulletinDate;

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


		}
		#endregion
		#region Page_Load
		protected void Page_Load(object sender, System.EventArgs e)
		{
            // The "d" format gives the short date pattern of the current culture.
            BinderLiteral(this.HeaderBulletinDate, System.DateTime.Now.ToString("d"));
			this.Email.MaxLength = 30;

			// The month, day and state lists are bound on every request, postbacks included.
			InitDateTime_DropDownList();
			if(!IsPostBack)
			{
				// Only the first view gets the script that focuses the email box when the window
				// loads.
				StringBuilder strb=new StringBuilder();
				strb.Append("<script language=javascript>");
				strb.Append("window.onload = function(){");
				strb.Append("document.getElementById(\""+Email.ClientID+"\").focus();}");
				strb.Append("</script>");
				string _focus=strb.ToString();
				this.Page.RegisterStartupScript("Setfirstfocus",_focus);
			}
			// The city script is included once under the FunctionJS key, however many times this
			// runs on the page.
			if(!this.Page.IsClientScriptBlockRegistered("FunctionJS")) this.Page.RegisterClientScriptBlock("FunctionJS", "<script src=\"Js/SelectCity.js\"></script>");
			Script();
			// The null checks let skins that omit ReEmail or ServerClause still load; ReEmail is
			// hidden whenever it is present.
			if(ReEmail!=null)
			{
				ReEmail.Visible=false;
			}
			if(ServerClause!=null) //增加协议
			{
				StringBuilder strb=new StringBuilder();

				strb.Append("<script language=javascript>");
				strb.Append("function ShowClause(){");
				// The script copies the clause box's value into the body of the frame with id
				// ServerClauseShow 100 ms after the page script runs, and does nothing if either
				// element is missing.
				strb.Append("var serverclause = document.getElementById(\""+ServerClause.ClientID+"\");");
				strb.Append("var clauseShow = document.getElementById('ServerClauseShow');");
				strb.Append("if(serverclause && clauseShow){");
				strb.Append("var showObj2 = clauseShow.contentWindow.document.body;");
				strb.Append(" if(showObj2)showObj2.innerHTML =serverclause.value;");
				strb.Append("}}");
				strb.Append("setTimeout('ShowClause()',100);");
				strb.Append("</script>");
				this.Page.RegisterStartupScript("serverclause",strb.ToString());
                BinderTextBox(ServerClause, Config.Current.ServerClause);
			}
		}
		#endregion 

		#region verify 验证
		private bool IsValidate()
		{
			// Submit_ServerClick calls this only after Page.IsValid passes, through &&; a wrong
			// code shows the message and blocks registration.
			if(!ValidateCodeBase.CheckCode(ValidateCode.Text))
			{
				InValidateCode.Text = Language.Member_Register_VerifyCodeError;
				return false;
			}
			return true;
		}
		#endregion

		#region InitDateTime_DropDownList
		private void InitDateTime_DropDownList()
		{
			// Days run 1 to 31 whatever the month, so no month-length check happens here.
			string[] str_month={"1","2","3","4","5","6","7","8","9","10","11","12"};
			string[] str_day={"1","2","3","4","5","6","7","8","9","10","11","12","13","14","15","16","17","18","19","20","21","22","23","24","25","26","27","28","29","30","31"};
			string[] str_state={ "请选择","安徽省","北京市","福建省","甘肃省","广东省","广西","贵州省","海南省","河北省","河南省","黑龙江","湖北省","湖南省",
				"吉林省","江苏省","江西省","辽宁省","内蒙古","宁夏","青海省","山东省","山西省","陕西省","上海市","四川省","天津市","西藏","新疆","云南省","浙江省",
				"重庆市","其它"};
			this.month.DataSource=str_month;
			this.month.DataBind();
			this.day.DataSource=str_day;
			this.day.DataBind();
			this.state.DataSource=str_state;
			this.state.DataBind();
		}
		#endregion
		
		#region submit_click 提交会员注册
		protected void Submit_ServerClick(object sender, System.EventArgs e)
		{

			if(this.Page.IsValid && IsValidate())
			{
			
				string email = this.Email.Text.Trim();
				string bEmail = string.Empty;
				// BEmail is optional in the skin; without it UserEmail is stored as an empty
				// string.
				if(BEmail!=null) bEmail = this.BEmail.Text.Trim();
				string pwd  = this.Password.Text;
	
					// BbsBase.Current is asked about this email before the local lookup below.
					UserInfoFromBbs(email);
					User user=new User(email);
					
					// ID 0 means no account with this email was found; any other ID means the
					// email is taken and only the message is shown.
					if(user.ID==0)
					{
						user.Email = email;
						user.UserEmail = bEmail;
						user.SetNewPassword(pwd);
						user.LoginCount = 1;
						user.Insert();
                        UserInfoToBbs(user);
						// Reloaded by email after Insert so user.ID holds the new record's id for
						// the cookie, the log and the detail row.
						user = new User(email);
					

						user.SetCookie();
						int userid=user.ID;
						Log log=new Log();
						log.UserID=userid;
						log.LoginDate=DateTime.Now;
						log.LoginIP= Request.UserHostAddress; 
						log.Insert();

						//增加信息
						if(isAddInfo.Checked)
						{
							UserDetail detail=new UserDetail();
							detail.UserID=userid;
							detail.Email=user.UserEmail;
							detail.UserName=realName.Text;
							detail.IdentityCard=identityCard.Text;
							if(man.Checked)
								detail.Sex="男";
							else
								detail.Sex="女";
							// The birthday is joined as year-month-day text, e.g. year "1990",
							// month "5", day "12" give "1990-5-12"; the year text is not checked
							// here.
							if(month.SelectedValue!="请选择"&&day.SelectedValue!="请选择")
								detail.Birthday=year.Text+"-"+month.SelectedValue+"-"+day.SelectedValue;
							detail.Country=country.SelectedValue;
							detail.State=state.SelectedValue;
							detail.City=cityHidden.Value;
							detail.Address=address.Text;
							detail.ZipCode=zipCode.Text;
							detail.Mobile=mobile.Text;
							// The three phone parts are joined with dashes even when empty, e.g.
							// "010", "1234567" and "" give "010-1234567-".
							detail.HomeTelphone=telphone1.Text+"-"+telphone2.Text+"-"+telphone3.Text;
							detail.Insert();
						}
						// Password is given the text as typed just before RegisterOKEamil is
						// called on the user.
						user.Password = Password.Text;
						user.RegisterOKEamil();

						object goto_url=Request.QueryString["url"];
						// Only a return URL that passes IsLocalUrl is followed; single quotes in
						// it become %27 before it reaches ShowAndRedirect.
						if(goto_url!=null && IsLocalUrl(goto_url.ToString()))
						{
							MessageBox.ShowAndRedirect(this.Page,Language.Member_Register_SuccessText,goto_url.ToString().Replace("'","%27"));
						}
						else
						{
							Response.Redirect("RegisterOk.aspx");
						}
					}
					else
					{
						ExitEmail.Text =Language.Member_EditEmail_ExistEmail;
					}
				}				
			}

		#endregion
		#region script 设置脚本

	    private void Script()
		{
			state.Attributes["onchange"]="SelectCity()";
			isAddInfo.Attributes["onclick"]="CheckBox_Click()";
			StringBuilder strb=new StringBuilder();
			strb.Append("<script language='javascript'>");
			// These globals hand the generated client ids of the checkbox, address box, hidden
			// city field, state list and city select to client functions such as SelectCity(),
			// which the state list's onchange calls.
			strb.Append(String.Format("var cbCon = document.getElementById('{0}');",isAddInfo.ClientID));
			strb.Append(String.Format("var addressC = document.getElementById('{0}');",address.ClientID));
			strb.Append(String.Format("var con = document.getElementById('{0}');",cityHidden.ClientID));
			strb.Append(String.Format("var stateC = document.getElementById('{0}');",state.ClientID));
			strb.Append(String.Format("var cityC = document.getElementById('{0}');",city.ClientID));
			strb.Append("</script>");
			this.Page.RegisterStartupScript("ddl",strb.ToString());
		}

		#endregion

       

        private static bool IsLocalUrl(string url)
        {
            if (url == null || url.Length == 0) return false;
            if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\")) return false;
            return Uri.IsWellFormedUriString(url, UriKind.Relative);
        }

        //从论坛获取用户信息
        private void UserInfoFromBbs(string email)
        {
            TalleLor.Components.Business.BbsBase bbs = TalleLor.Components.Business.BbsBase.Current;
            bbs.GetBbsToUserInfo(email);

        }

        //将商城用户和信息发送至论坛进行对应保存
        private void UserInfoToBbs(User u)
        {         
            // The newly inserted user goes to BbsBase.Current.InsertAndUpdate right after the
            // local Insert.
            TalleLor.Components.Business.BbsBase bbs = TalleLor.Components.Business.BbsBase.Current;
            bbs.InsertAndUpdate(u);
        }
	}
}
