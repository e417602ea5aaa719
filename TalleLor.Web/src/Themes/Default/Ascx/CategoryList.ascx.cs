/*
 * Renders a two-level category menu. Top-level categories (parent id 0) bind to Repeater_Category.
 * As each item binds, its children are fetched by that item's CategoryId and bound to the nested
 * Repeater_CategoryChild. The 600-second partial cache is shared across pages, so these queries
 * run when the cached output is rebuilt rather than on each page view.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.Model;
using TalleLor.Config;
using TalleLor.Utility;
using TalleLor.Web.Component;

namespace TalleLor.Web.Themes.Default.Ascx
{
    [PartialCaching(600, null, null, null, true)]
    public partial class CategoryList : ControlBase
    {
        private Repeater repeater;
        protected Repeater Repeater_Category;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }
        #region 加载数据

        private void LoadData()
        {
            if (Repeater_Category != null)
            {
                Repeater_Category.DataSource = new TalleLor.BLL.Category().GetListByParentId(0);
                // The handler is attached before DataBind because binding raises ItemDataBound as
                // it goes; attaching it afterwards would leave the child lists empty.
                Repeater_Category.ItemDataBound += new RepeaterItemEventHandler(Repeater_Category_ItemDataBound);
                Repeater_Category.DataBind();
            }
        }
        /// <summary>
        /// 加载子分类
        /// </summary>
        private void Repeater_Category_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Items without the nested repeater are skipped, so the DataItem cast and CategoryId
            // read only run on items that have one.
            if (e.Item.FindControl("Repeater_CategoryChild") != null)
            {
                repeater = (Repeater)e.Item.FindControl("Repeater_CategoryChild");
                repeater.DataSource = new TalleLor.BLL.Category().GetListByParentId(((CategoryInfo)e.Item.DataItem).CategoryId);
                repeater.DataBind();
            }
        }
        #endregion
    }
}
