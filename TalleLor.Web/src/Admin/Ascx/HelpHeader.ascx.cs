/*
 * User control with no code-behind logic: Page_Load and InitializeComponent are both empty, and
 * OnInit only calls the latter before the base init, so the control renders just its markup.
 */
namespace TalleLor.Web.Admin.Ascx {
	using System;

	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	using TalleLor.Components;
	using TalleLor.Components.Business;
	using TalleLor.Components.Utility;
	
	public class HelpHeader : System.Web.UI.UserControl {
	
		protected void Page_Load(object sender, EventArgs e) {

		}
		protected override void OnInit(EventArgs e) {
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent() {    
		}
		#endregion
	}
}
