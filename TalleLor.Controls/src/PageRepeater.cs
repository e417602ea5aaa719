using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TalleLor.Controls
{
    /// <summary>
    /// 分页 Repeater：显示调用方给出的当前页数据，Pagination 方法在其后加上分页链接条。
    /// </summary>
    [ToolboxData("<{0}:PageRepeater runat=server></{0}:PageRepeater>")]
    public class PageRepeater : Repeater
    {
        /// <summary>
        /// 设置分页条
        /// </summary>
        /// <param name="recordCount">总记录数</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="currentPage">当前页（从 1 起）</param>
        /// <param name="url">页面地址，{0} 处填入页码</param>
        public void Pagination(int recordCount, int pageSize, int currentPage, string url)
        {
            ViewState["RecordCount"] = recordCount;
            ViewState["PageSize"] = pageSize;
            ViewState["CurrentPage"] = currentPage;
            ViewState["Url"] = url;
        }

        private Pagination pager;

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (ViewState["Url"] != null)
                pager = PageGrid.CreatePager(this, (int)ViewState["RecordCount"], (int)ViewState["PageSize"], (int)ViewState["CurrentPage"], (string)ViewState["Url"]);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            if (pager != null)
                pager.RenderControl(writer);
        }
    }
}
