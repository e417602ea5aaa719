/*
 * Sets the title of the search results page from the search keyword. The page's code does nothing
 * else; the header, recent-view, right-hand list and footer are declared as child control fields.
 */
using System;

using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;


namespace TalleLor.Web.Skin
{
	public class SearchList : CalveLiaControlFullPage
	{
        protected System.Web.UI.WebControls.Literal HeaderTitle;
        protected System.Web.UI.WebControls.Literal HeaderKeyWords;
        protected System.Web.UI.WebControls.Literal HeaderDescription;

        protected System.Web.UI.HtmlControls.HtmlForm form;
        protected MainHeader MainHeader;
        protected RecentView RecentView1;
        protected SearchListRight SearchListRight;
        protected MainFooter MainFooter;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            string KeyWords="";

            if (Request.QueryString["k"] != null) KeyWords= Request.QueryString["k"];
            // When both k and key are present, key wins, so k=a with key=b gives the title prefix
            // "b--".
            if (Request.QueryString["key"] != null) KeyWords= Request.QueryString["key"];

            // The separator is added only for a non-empty keyword, so a search with no keyword
            // gets the bare result title.
            if (KeyWords != "") KeyWords+="--";

            BinderTitle(KeyWords+Language.SearchGoodsResult_PageTitle);
          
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
        }
		#endregion
	}
}
