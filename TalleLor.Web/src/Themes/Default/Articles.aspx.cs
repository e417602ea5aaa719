/*
 * Storefront article list, one page at a time. LoadData reads the page size from the theme setting
 * "ArticlesList" and passes the "aid" query value to GetList. The admin list passes a category id
 * in that same argument position. The pager gets the total row count, the page size, the page
 * number and a link built by Article.GetPageLink(aid). ItemDataBound fills each row's title link
 * and join date.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TalleLor.Model;
using TalleLor.BLL;
namespace TalleLor.Web.Themes.Default
{
    public class Articles : TalleLor.Web.Component.BasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected TalleLor.Web.Themes.Default.Ascx.ArticleCategory ArticleCategory1;
        protected TalleLor.Controls.PageRepeater PArticlesList;
        protected TalleLor.Web.Themes.Default.Ascx.Footer Footer1;

        /// <summary>
        /// Read on every request, but only LoadData uses it, and only on the first GET.
        /// </summary>
        private int aid = 0;
        TalleLor.Model.ArticleInfo agi;
        protected void Page_Load(object sender, EventArgs e)
        {
            aid = base.GetIntPara("aid");
            if (!IsPostBack)
                LoadData();
        }
        void LoadData()
        {
            int totalRow = 0;
            // The page size comes from the theme configuration, so each theme can set its own list
            // length.
            int pageSize = Convert.ToInt32(TalleLor.Config.ThemeConfig.GetValue("ArticlesList"));

            PArticlesList.DataSource = new TalleLor.BLL.Article().GetList("", aid, pageSize, base.GetPage(), ref totalRow);
            // The pager receives one more than the page value passed to GetList. For example,
            // GetPage() returning 0 gives pager page 1.
            PArticlesList.Pagination(totalRow, pageSize, base.GetPage() + 1, TalleLor.BLL.Article.GetPageLink(aid));
            this.DataBind();
        }

        protected void PArticlesList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (base.CheckItemType(e))
            {
                agi = (TalleLor.Model.ArticleInfo)e.Item.DataItem;
                ((HyperLink)e.Item.FindControl("AritclesTitle")).Text = agi.Title;
                // Sets the title text and the URL built by Article.GetLink for this article's id.
                base.SetHyperLink(e, "AritclesTitle",agi.Title,TalleLor.BLL.Article.GetLink(agi.Aid));
                base.SetLitreal(e, "JoinDate", agi.JoinDate.ToString());
            }
        }
    }
}
