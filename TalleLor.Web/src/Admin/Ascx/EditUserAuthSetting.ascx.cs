/*
 * Admin control for a member's special permission and goods discount. Page_Load builds the User
 * from the UserID query value on every request, so submit_Click, which runs later in the same
 * request, works on a fresh copy. The form fields are filled only on the first load, so posted
 * edits are not overwritten. A client script lets the first radio button disable both text boxes.
 */
namespace TalleLor.Web.Admin.Ascx
{
	using System;
	using System.Text;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components.WebBase;
	using TalleLor.Components.Business;

	/// <summary>
	///	设定个人会员权限
	/// </summary>
	public class EditUserAuthSetting : TalleLor.Components.WebBase.CalveLiaControl
	{
		private User u;
		protected System.Web.UI.WebControls.Label email;
		protected System.Web.UI.WebControls.Label groupName;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton authSet1;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton authSet2;
		protected System.Web.UI.WebControls.TextBox txtDiscount;
		protected System.Web.UI.WebControls.TextBox txtOverMoney;
		protected System.Web.UI.WebControls.Button submit;


		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			int UserID=Convert.ToInt32(Request.QueryString["UserID"]);
			u=new User(UserID);
			Script();
			if(!this.IsPostBack)
			{
				InitAttrible();
			}
		}

		private void InitAttrible()
		{
			email.Text=u.Email;
			groupName.Text=u.Group.Name;
			// Without special permission the first option is checked and both boxes start
			// disabled, matching what Radio_Click does in the browser.
			if(!u.SpecialPermission)
			{
                authSet1.Checked=true;
                txtDiscount.Enabled=false;
                txtOverMoney.Enabled=false;
			}
			else
			{
				authSet2.Checked=true;
				txtDiscount.Text=u.AuthSetting.GoodsDiscount.ToString();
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.submit.Click += new System.EventHandler(this.submit_Click);
		}
		#endregion

		private void Script()
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("<script>");
			// ClientID gives the rendered element ids, so the script finds the controls whatever
			// naming container holds them.
			sb.Append(string.Format("var c1 = document.getElementById('{0}');",txtDiscount.ClientID));
			sb.Append(string.Format("var c2 = document.getElementById('{0}');",txtOverMoney.ClientID));
			sb.Append(string.Format("var radio = document.getElementById('{0}');",authSet1.ClientID));
			sb.Append(@"function Radio_Click()	
							{
					 		c1.disabled = radio.checked;
							c2.disabled = radio.checked;
							} ");
			sb.Append("</script>");
			this.Page.RegisterStartupScript("radio",sb.ToString());
		}

		private void submit_Click(object sender, System.EventArgs e)
		{
            u.SpecialPermission = authSet2.Checked;
            if (u.SpecialPermission)
			    u.AuthSetting.GoodsDiscount=Convert.ToSingle(txtDiscount.Text);
            bool bl = u.Update();
			// On a failed update the page stays as it is; success goes to UserInfo.aspx.
			if(bl)
				Response.Redirect("UserInfo.aspx");
		}
		
	}
}
