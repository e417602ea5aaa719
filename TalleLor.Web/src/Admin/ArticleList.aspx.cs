/*
 * Lists articles for the admin, filtered by keywords and category. InitData builds the category
 * drop-down from the query string and fills a hashtable mapping each category id to its name. It
 * then asks the article layer for one page of rows and passes the total row count to the grid's
 * pager. RowDataBound uses that hashtable to show each row's category name and adds an edit link
 * that carries the current URL. Search_Click does no filtering itself: it redirects to page 1 with
 * the filters in the query string, so every listing comes from a fresh GET.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TalleLor.Model;
namespace TalleLor.Web.Admin
{
    public class ArticleList : TalleLor.Web.Component.AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Keywords;
        protected DropDownList Hcid;
        protected Button Search;
        protected TalleLor.Controls.PageGrid PageHelpList;

        TalleLor.Model.ArticleInfo hi;
        private string pageLink = "";
        /// <summary>
        /// Maps category id to category name. InitData fills it before binding the grid, and
        /// RowDataBound reads it for each row.
        /// </summary>
        private System.Collections.Hashtable ht = new System.Collections.Hashtable();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitData();
            }
        }

        void InitData()
        {
            // "{0}" is left for the pager to fill in with a page number, so each pager link keeps
            // the current keywords and cid.
            pageLink = "ArticleList.aspx?page={0}&keywords=" + base.GetStringPara("keywords")+"&cid="+GetIntPara("cid");
            Keywords.Text = base.GetStringPara("keywords");
            IList<TalleLor.Model.ArticleCategoryInfo> infos = new TalleLor.BLL.ArticleCategory().GetList();
            // Value "0" is the entry for all categories. It is selected when cid is 0.
            ListItem li = new ListItem("所有分类", "0");
            if (GetIntPara("cid") == 0) li.Selected = true;
            Hcid.Items.Add(li);
            if (infos.Count > 0)
            {
                foreach (TalleLor.Model.ArticleCategoryInfo model in infos)
                {
                    li = new ListItem(model.Name, model.Cid.ToString());
                    if (base.GetIntPara("cid") == model.Cid) li.Selected = true;
                    Hcid.Items.Add(li);
                    // Hashtable.Add throws if two categories share a Cid.
                    ht.Add(model.Cid, model.Name);
                }
            }
            Hcid.DataBind();


            int totalRow = 0;
            // The category filter is read back from the drop-down, whose selection was set from
            // cid just above. For example, "?cid=3" selects category 3, and 3 is passed on.
            // totalRow is filled through ref and then given to the pager.
            PageHelpList.DataSource = new TalleLor.BLL.Article().GetList(Keywords.Text, Convert.ToInt32(Hcid.SelectedValue), PageHelpList.PageSize, base.GetPage(), ref totalRow);
            PageHelpList.Pagination(totalRow, base.GetIntPara("page"), pageLink);
            PageHelpList.DataBind();
        }

        protected void PageHelpList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (base.CheckItemType(e))
            {
                hi = (TalleLor.Model.ArticleInfo)e.Row.DataItem;
                ((HyperLink)e.Row.Cells[1].Controls[0]).Text = ht[hi.Cid].ToString();
                // returnurl carries the encoded current URL, so the edit page can return to the
                // same filtered page.
                base.SetHyperLink(e, "Edit", "ArticleAdd.aspx?cid=" + hi.Cid+"&Aid=" + hi.Aid + "&returnurl=" + base.EncodeUrl(base.GetUrl()));
            }
        }

        protected void Search_Click(object sender, EventArgs e)
        {
            // The keywords are URL-encoded here. The category value is numeric, so it is appended
            // as it is.
            Response.Redirect("ArticleList.aspx?page=1&keywords=" + Server.UrlEncode(Keywords.Text)+"&cid="+Hcid.SelectedValue);
        }
    }
}
