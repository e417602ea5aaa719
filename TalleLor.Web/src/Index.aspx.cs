/*
 * Renders the home page by discarding the page's own controls and adding the skin's Index.ascx in
 * their place on every request.
 */
using System;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using System.Web.UI;

namespace TalleLor.Web
{
	public partial class Index : CalveLiaWebPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			LoadControl();
		}
		
		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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

		/// <summary>
		/// 加载模板
		/// </summary>
		private void LoadControl()
		{
			// Cleared first so that only the skin control is rendered, not the page's own markup.
			this.Controls.Clear();
			Control index = Utils.GetSkinControl(this,"Index.ascx");
			this.Controls.Add(index);
		}
	}
}
