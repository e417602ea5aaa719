/*
 * Admin page that shows either the research item list or the add form by loading one user control
 * picked from the op query value, after the OperateResearchItems authority check in OnInit.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// ResearchItemList 的摘要说明。
	/// </summary>
	public class ResearchItemList : CalveLiaAdminPage
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			(this as System.Web.UI.Page).SmartNavigation = false;
			InitControl();
		}
		
		#region 初始化控件
		private void InitControl()
		{
			// op "1" selects AddResearchItem.ascx; any other value, including a missing op, keeps
			// ViewResearchItems.ascx, e.g. ?op=2 shows the list.
			string op = Request.QueryString["op"];
			string control = "ViewResearchItems.ascx";
			switch (op)
			{
				case "1":
					control = "AddResearchItem.ascx";
					break;
				
			}
			// The name is made relative to an Ascx folder under this page's directory, e.g.
			// "Ascx/AddResearchItem.ascx".
			control = "Ascx/" + control;
			// Loaded in Page_Load on every request, postbacks included, so the control exists
			// again on each round trip.
			System.Web.UI.Control con = this.LoadControl(control);
			this.Controls.Add(con);
			
			
		} 
		#endregion
		
		
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
			IsHaveAuth();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			
		}
		#endregion
		private void IsHaveAuth()
		{
			this.CheckAuth(AuthorityName.OperateResearchItems);
		}
	}
}
