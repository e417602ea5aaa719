/*
 * Admin page that adds or edits a friendly link. An "id" query value selects edit mode. In that
 * mode InitData fills the form on first load, and Submit1_Click updates the stored Link; without
 * an id it inserts a new one. Title always holds the entered name. For type "1" links, Name holds
 * the Log text instead.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// AddLink 的摘要说明。
	/// </summary>
	public class AddLink : CalveLiaAdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.HtmlControls.HtmlTable Table;
		protected System.Web.UI.WebControls.TextBox Name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RName;
		protected System.Web.UI.WebControls.TextBox Url;
		protected System.Web.UI.WebControls.RequiredFieldValidator RUrl;
		protected System.Web.UI.WebControls.RegularExpressionValidator ReUrl;
		protected System.Web.UI.WebControls.RadioButtonList Type;
		protected System.Web.UI.HtmlControls.HtmlTableRow logAddress;
		protected System.Web.UI.WebControls.TextBox Log;
		protected System.Web.UI.WebControls.Button Submit1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			Page.SmartNavigation = false;
			// Maps the server IDs of Log and Type to their client IDs in a global con array for
			// page script. It is registered on every request, postbacks included.
			InitUploadScript();
			if (!IsPostBack)
			{
				InitData();
			}
		}

		private void InitUploadScript()
		{	
			string script = "<script>" +
							"var con = new Array();" +
							"con['"+Log.ID+"'] = '"+Log.ClientID+"';"+
							"con['"+Type.ID+"'] = '"+Type.ClientID+"';"+
							"</script>";
			Page.RegisterStartupScript("parameters",script);
		}
		
		private void InitData()
		{
			if (Request.QueryString["id"] != null)
			{
				Submit1.Text = "修改";
				Link link = new Link(int.Parse(Request.QueryString["id"]));
				Name.Text = link.Title;
				Url.Text = link.URL;
				// Only type-1 links restore Type and Log; otherwise the list keeps its markup
				// default.
				if (link.Type==1) 
				{
					Type.SelectedValue="1";
					Log.Text = link.Name;
				}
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
			this.IsHaveAuth();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Submit1.Click += new EventHandler(Submit1_Click);
		}
		#endregion
		private void IsHaveAuth()
		{
			base.CheckAuth(TalleLor.Components.Business.AuthorityName.ManageLink);
		}

		/// <summary>
		/// The "id" query value picks update or insert, just as it does in InitData.
		/// </summary>
		private void Submit1_Click(object sender, EventArgs e)
		{
			Link link;
			if (Request.QueryString["id"] !=null)
			{
				link = new Link(Convert.ToInt32(Request.QueryString["id"] ));
				// Name is set to the entered text and then replaced by Log for type 1, so type-0
				// links keep Name equal to Title.
				link.Name = this.Name.Text;
				link.Title=this.Name.Text;
				link.URL = this.Url.Text;
				if (this.Type.SelectedValue=="1")
				{
					link.Type=1;
					link.Name = this.Log.Text;
				}
				else
				{
					link.Type=0;
				}
				link.Update();
				// The "Page" query value is passed back so the list reopens on the same page.
				MessageBox.ShowAndRedirect(this.Page,"修改成功！","AdminLink.aspx?Page="+Request.QueryString["Page"]);
			}
			else {
				link = new Link();
				link.Name = this.Name.Text;
				link.Title = this.Name.Text;
				link.URL = this.Url.Text;
				// Insert takes Type straight from the list value, while update maps only "1" to 1
				// and anything else to 0.
				link.Type=Convert.ToInt32(this.Type.SelectedValue);
				if (this.Type.SelectedValue=="1")
				{
					link.Name = this.Log.Text;
				}
				link.Insert();
				MessageBox.ShowAndRedirect(this.Page,"添加成功！","AddLink.aspx");
			}
		}
	}
}
