/*
 * Public message page that replaces its own controls with the LeaveWord.ascx control returned by
 * Utils.GetSkinControl, so the rendered output comes from that skin control.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;
namespace TalleLor.Web
{
	/// <summary>
	/// LeaveWord 的摘要说明。
	/// </summary>
	public class LeaveWord : CalveLiaWebPage
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{

		}
		#endregion
		private void LoadControl()
		{
			// Clearing first leaves the loaded control as the page's only child.
			this.Controls.Clear();
            System.Web.UI.Control c = Utils.GetSkinControl(this,"LeaveWord.ascx");
			this.Controls.Add(c);
		}
	}
}
