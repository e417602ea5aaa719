using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TalleLor.Controls
{
    /// <summary>
    /// 分页表格：GridView 显示调用方给出的当前页数据，Pagination 方法在表格下方加上分页链接条。
    /// </summary>
    [ToolboxData("<{0}:PageGrid runat=server></{0}:PageGrid>")]
    public class PageGrid : GridView
    {
        /// <summary>
        /// 设置分页条
        /// </summary>
        /// <param name="recordCount">总记录数</param>
        /// <param name="currentPage">当前页（从 1 起，小于 1 按第 1 页）</param>
        /// <param name="url">页面地址，{0} 处填入页码</param>
        public void Pagination(int recordCount, int currentPage, string url)
        {
            ViewState["RecordCount"] = recordCount;
            ViewState["CurrentPage"] = currentPage;
            ViewState["Url"] = url;
        }

        private Pagination pager;

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (ViewState["Url"] != null)
                pager = CreatePager(this, (int)ViewState["RecordCount"], PageSize, (int)ViewState["CurrentPage"], (string)ViewState["Url"]);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            if (pager != null)
                pager.RenderControl(writer);
        }

        /// <summary>
        /// 以链接方式的 Pagination 作分页条（url 中的 {0} 换成它的 $Page$）。
        /// </summary>
        internal static Pagination CreatePager(Control owner, int recordCount, int pageSize, int currentPage, string url)
        {
            Pagination p = new Pagination();
            p.ID = owner.ClientID + "_Pager";
            p.Page = owner.Page;
            p.ButtonType = ButtonType.HyperLink;
            p.PagingTemplate = url.Replace("{0}", "$Page$");
            p.InitPage(null, DataSourceType.OnlyCurrentPage, pageSize, currentPage < 1 ? 1 : currentPage, recordCount);
            p.Getstr();
            return p;
        }
    }
}
