/*
 * Builds a two-level help listing on the first load. DHelpCategoryList is bound to all help
 * categories, and as each category row binds, its nested DHelpList is bound to that category's
 * help entries, whose rows become title links. Unlike the footer it has no output caching, so this
 * runs on every non-postback request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Web.Component;

namespace TalleLor.Web.Themes.Default.Ascx
{
    public class HelpList : ControlBase
    {
        DataList dl;
        HelpCategoryInfo helpCategoryInfo;
        HelpInfo helpInfo;
        protected DataList DHelpCategoryList;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }

        private void LoadData()
        {
            DHelpCategoryList.DataSource = new HelpCategory().GetList();
            DHelpCategoryList.DataBind();
        }

        protected void DHelpCategoryList_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if (CheckItemType(e))
            {
                helpCategoryInfo = (HelpCategoryInfo)e.Item.DataItem;
                SetLiteral(e, "CategoryName", helpCategoryInfo.Name);
                dl = (DataList)e.Item.FindControl("DHelpList");
                dl.DataSource = new BLL.Help().GetList(helpCategoryInfo.Cid);
                // Attaching the handler before DataBind lets the nested rows raise it. Each row
                // has a fresh nested list, so each list gets one attachment.
                dl.ItemDataBound += new DataListItemEventHandler(dl_ItemDataBound);
                dl.DataBind();
            }
        }

        void dl_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if (CheckItemType(e))
            {
                helpInfo = (HelpInfo)e.Item.DataItem;
                SetHyperLink(e, "HelpTitle", helpInfo.Title, BLL.Help.GetLink(helpInfo.Hid));
            }
        }
    }
}
