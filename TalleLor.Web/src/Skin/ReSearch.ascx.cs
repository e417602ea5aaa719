/*
 * Declares a skin user control holding a Repeater field. Its load handler is empty, and its
 * designer initialization attaches no handlers, so it renders only what its markup defines.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
    /// <summary>
    /// ReSearch 的摘要说明。
    /// </summary>
    public class ReSearch : CalveLiaControl
    {
        protected System.Web.UI.WebControls.Repeater RptResearch;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
        }

		#region OnInit
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// Only the base initialization runs, so nothing is bound to RptResearch in this class.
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
        #endregion
    }
}
