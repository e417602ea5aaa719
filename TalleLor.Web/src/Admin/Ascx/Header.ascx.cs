/*
 * Search box for the administrator user list. On first load it shows the "key" query value, and a
 * search click redirects to AdminUser.aspx with the typed text as "key", so the box keeps its text
 * after the round trip.
 */
namespace TalleLor.Web.Admin.Ascx
{
	using System;
	using System.Security.Cryptography;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components.WebBase;
	using TalleLor.Components.Business;
	using TalleLor.Components.Utility;
	using TalleLor.Components;

	/// <summary>
	///		MemberHeader 的摘要说明。
	/// </summary>
	public class MemberHeader : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlInputText keyWord;
		protected System.Web.UI.HtmlControls.HtmlInputButton search;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Only on the first load; on postback the posted value the user typed is kept.
			if(!IsPostBack)
				keyWord.Value = this.Request.QueryString["key"];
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
			this.search.ServerClick += new System.EventHandler(this.search_ServerClick);
		}
		#endregion

		private void search_ServerClick(object sender, System.EventArgs e)
		{
			// Response.Redirect ends the current response, so nothing after it runs.
			this.Response.Redirect("AdminUser.aspx?key="+keyWord.Value);
		}
	}
}
