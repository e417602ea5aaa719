/*
 * Admin error page with no logic of its own; PassWord transfers requests here when the site runs
 * in demo mode.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// 错误信息页
	/// </summary>
	public class ErrorMessage : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
