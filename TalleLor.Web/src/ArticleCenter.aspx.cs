/*
 * Serves the article center by clearing the page's own controls and buffered output, then
 * rendering only the skin's ArticleCenter.ascx control, which LoadControl loads through
 * Utils.GetSkinControl on each request.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;
using TalleLor.Controls;

namespace TalleLor.Web
{
	/// <summary>
	/// ArticleCenter 的摘要说明。
	/// </summary>
	public class ArticleCenter : CalveLiaWebPage
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			LoadControl();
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
		/// 设计器支持所需de方法 - 不要使用代码编辑器修改
		/// 此方法de内容。
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion

		private void LoadControl()
		{
			// Page controls and buffered response output are dropped before the skin control is
			// added, so only that control renders.
			this.Controls.Clear();			
			Response.Clear();
			System.Web.UI.Control ctl = Utils.GetSkinControl(this,"ArticleCenter.ascx");
			this.Controls.Add(ctl);
		}


	}
}
