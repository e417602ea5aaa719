/*
 * Admin view of one member, picked by the UserID query value. It shows contact, points, join and
 * login details, and lets staff change the member's group and special discount or delete the
 * member. The User object is reloaded from the ID on every request, so InitData, btnOK_Click and
 * btnDel_Click all act on freshly loaded data. Script registers element variables on every load
 * for the client handlers of the permission and discount controls.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Business;

namespace TalleLor.Web.Admin.Ascx
{
	using UserGroup = TalleLor.Components.Business.UserGroup;
	/// <summary>
	///		ShowUserInfo 的摘要说明。
	/// </summary>
	public class ShowUserInfo : TalleLor.Components.WebBase.CalveLiaControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected System.Web.UI.HtmlControls.HtmlAnchor a1;
		protected System.Web.UI.HtmlControls.HtmlAnchor a3;
		protected System.Web.UI.HtmlControls.HtmlAnchor a2;
		protected System.Web.UI.HtmlControls.HtmlAnchor a4;
		protected System.Web.UI.WebControls.Label lblID;
		protected System.Web.UI.WebControls.Label userName;
		protected System.Web.UI.WebControls.Label lblEail;
		protected System.Web.UI.WebControls.Label lblBEmail;
		protected System.Web.UI.WebControls.DropDownList ddl;
		protected System.Web.UI.WebControls.Label lblJifen;
		protected System.Web.UI.WebControls.Label lblJoinDate;
		protected System.Web.UI.WebControls.Label lblLastLoginDate;
		protected System.Web.UI.WebControls.Label lblLoginNumber;
		protected System.Web.UI.WebControls.RadioButton authSet1;
		protected System.Web.UI.WebControls.RadioButton authSet2;
		protected System.Web.UI.WebControls.CheckBox isDiscount;
		protected System.Web.UI.WebControls.TextBox txtDiscount;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator rev1;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnDel;
		/// <summary>
		/// Convert.ToInt32 turns a missing UserID into 0.
		/// </summary>
		int id;
		User u;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.btnDel.Attributes["onclick"]="return confirm('您确定要删除此会员吗？');";

			id=Convert.ToInt32(Request.QueryString["UserID"]);
			u=new User(id);
			if(!IsPostBack)
			{
				// The three tabs link back to UserInfo.aspx with states 1 to 3 and the same member
				// ID; a4 is not given a link here.
				a1.HRef="../UserInfo.aspx?state="+1+"&UserID="+id.ToString();
				a2.HRef="../UserInfo.aspx?state="+2+"&UserID="+id.ToString();
				a3.HRef="../UserInfo.aspx?state="+3+"&UserID="+id.ToString();
			
				// Groups are bound before InitData so that the member's group ID can be selected
				// in the list.
				Initddl();
				InitData();				
			}
			Script();
		}
		private void InitData()
		{
			lblEail.Text=u.Email;
			
			if(u.UserEmail!=""||u.UserEmail!=string.Empty)
			{
				lblBEmail.Text=u.UserEmail;
			}
			else
			{
				lblBEmail.Text="无";
			}
			
			ddl.SelectedValue=u.GroupID.ToString();
			lblJifen.Text=u.Jifen.ToString();
			lblJoinDate.Text=u.JoinDate.ToString();
			lblLoginNumber.Text=u.LoginCount.ToString();			
			lblLastLoginDate.Text=u.LastLoginTime.ToString();
			if(!u.SpecialPermission)
			{
				authSet1.Checked=true;				
			}
			else
			{
				authSet2.Checked=true;
				
				// A discount of 100 is treated as no discount: the box stays unchecked and the
				// text field is disabled.
				if(u.AuthSetting.GoodsDiscount==100)
				{
					isDiscount.Checked=false;
					txtDiscount.Enabled=false;
				}
				else
				{
					isDiscount.Checked=true;
					txtDiscount.Text=u.AuthSetting.GoodsDiscount.ToString();
				}
			}


		}
		private void Initddl()
		{
			ddl.DataSource = GetGroupList();
			ddl.DataTextField="GroupName";
			ddl.DataValueField="GroupID";
			ddl.DataBind();
		}

		private DataTable GetGroupList()
		{
			UserGroup ug=new UserGroup();
			return ug.GetAllUserGroupsInfo();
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
			

		}
		#endregion

		protected void btnOK_Click(object sender, System.EventArgs e)
		{

			u.GroupID=Convert.ToInt32(this.ddl.SelectedValue);
			u.SpecialPermission=authSet2.Checked;
			// The discount is written only for special permission; switching back to standard
			// leaves the stored AuthSetting untouched here.
			if(u.SpecialPermission)
			{
				if(isDiscount.Checked)
				{
					u.AuthSetting.GoodsDiscount=Convert.ToSingle(txtDiscount.Text);
				}
				else
				{
					// Unchecking stores 100, the value InitData reads back as no discount.
					u.AuthSetting.GoodsDiscount=100;
				}
			}
			bool b=u.Update();
			if(b)
			{
				// After a successful save, the labels are refreshed and window.saved is set for
				// the client page; if the save fails, nothing is shown.
				InitData();
				Page.RegisterStartupScript("ShowUserInfo_Saved","<script>window.saved=true;</script>");
			}

		}

		private void Script()
		{
			this.authSet1.Attributes["onclick"]="Radio_Click()";
			this.authSet2.Attributes["onclick"]="Radio_Click()";
			this.isDiscount.Attributes["onclick"]="CheckBox_Click()";
			this.txtDiscount.Attributes["onblur"]="discountCheck()";
			System.Text.StringBuilder sBld=new System.Text.StringBuilder();
			sBld.Append("<script>");
			// Client handlers find the controls through these globals, which hold the generated
			// client IDs.
			sBld.Append(String.Format("var radio = document.getElementById('{0}');",this.authSet2.ClientID));
			sBld.Append(String.Format("var checkbox = document.getElementById('{0}');",this.isDiscount.ClientID));
			sBld.Append(String.Format("var c = document.getElementById('{0}');",this.txtDiscount.ClientID));
			sBld.Append("window.isShow = null;");
			sBld.Append("</script>");
			Page.RegisterStartupScript("radio",sBld.ToString());
		}

		protected void btnDel_Click(object sender, System.EventArgs e)
		{
			bool b=u.Delete();
			if(b)
			{
				// The redirect only follows a successful delete.
				Response.Redirect("AdminUser.aspx?groupID=-1");
			}
		}


	}
}
