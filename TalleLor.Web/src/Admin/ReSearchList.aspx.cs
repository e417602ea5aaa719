/*
 * Admin survey page that checks the SurveyManage permission, then loads one user control from the
 * Ascx folder: AddResearch.ascx when op is "1", and ViewResearch.ascx for any other or missing op.
 */
using System;
using System.Web;
using System.Web.UI;
using TalleLor.Components.WebBase;
namespace TalleLor.Web.Admin
{
	/// <summary>
	/// ReSearchList 的摘要说明。
	/// </summary>
	public class ReSearchList : Components.WebBase.CalveLiaAdminPage
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			CheckAuth(Components.Business.AuthorityName.SurveyManage);
			this.SmartNavigation=false;
			InitControl();
		}
		private void InitControl()
		{
			string action=Request.QueryString["op"];
			string controlName="ViewResearch.ascx";
			switch(action)
			{
				case "1":
					controlName="AddResearch.ascx";
					break;
			}
			controlName="Ascx/"+controlName;
			// Loaded in Page_Load on every request, postbacks included, so the control and its
			// events exist again each time.
			Control ctrl=LoadControl(controlName);
			this.Controls.Add(ctrl);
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

		}
		#endregion
	}
}
