/*
 * Renders the site map by clearing both the page's controls and any buffered response output, then
 * adding the skin's SiteMap.ascx.
 */
using System;
using System.Resources;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;

namespace TalleLor.Web
{
	public partial class SiteMap : CalveLiaWebPage
	{		
		protected void Page_Load(object sender, System.EventArgs e)
		{
            LoadControl();
		}
		/// <summary>
		/// 加载模板
		/// </summary>
		private void LoadControl()
		{
			this.Controls.Clear();
            // Response.Clear drops anything already written to the output buffer, so only what the
            // skin control renders is sent.
            Response.Clear();
			Control main=Utils.GetSkinControl(this,"SiteMap.ascx");
			this.Controls.Add(main);
		}
      
		#region Web 窗体设计器生成的代码
		
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{

		}
		#endregion
      
	}
}
