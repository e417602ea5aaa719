/*
 * Skin control holding three links that switch a goods list between page sizes. A caller passes a
 * URL template to SetNavigationUrls, and each link gets its own copy of that template.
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
	/// SwitchGoodsListPage 的摘要说明。
	/// </summary>
	public class SwitchGoodsListPage : CalveLiaControl
	{
        protected System.Web.UI.WebControls.HyperLink Style1;
        protected System.Web.UI.WebControls.HyperLink Style2;
        protected System.Web.UI.WebControls.HyperLink Style3;

        protected void Page_Load(object sender, System.EventArgs e)
		{
		}
        /// <summary>
        /// 设置跳转地址模板
        /// </summary>
        /// <param name="urlTemplate">地址模板， 必须含Style1.Text(pagesize)</param>
        public void SetNavigationUrls(string urlTemplate)
        {
            // Each link's own Text is substituted for $pageSize$, so a template of
            // GoodsList.aspx?size=$pageSize$ with Style2.Text "20" gives
            // ../../GoodsList.aspx?size=20. Without the token, all three links get the same URL.
            Style1.NavigateUrl = "../../" + urlTemplate.Replace("$pageSize$", Style1.Text);
            Style2.NavigateUrl = "../../" + urlTemplate.Replace("$pageSize$", Style2.Text);
            Style3.NavigateUrl = "../../" + urlTemplate.Replace("$pageSize$", Style3.Text);

        }

		#region OnInit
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
		}
        #endregion 
        #endregion
	}
}
