/*
 * Shows one storefront article. LoadData reads aid, loads the article, and sets the page title to
 * "article title-shop name" along with the article's keywords and description. It also loads the
 * neighbouring articles into protected fields for the page markup to render.
 */
using System;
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
    public class ArticleShow : TalleLor.Web.Component.BasePage
    {
        /// <summary>
        /// These are protected so the .aspx markup can read them.
        /// </summary>
        protected TalleLor.Model.ArticleInfo articleInfo,articleInfo_prev,articleInfo_next;
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected TalleLor.Web.Themes.Default.Ascx.ArticleCategory ArticleCategory1;
        protected TalleLor.Web.Themes.Default.Ascx.Footer Footer1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }

        void LoadData()
        {
            int articleid = base.GetIntPara("aid");
            articleInfo = new TalleLor.BLL.Article().GetModel(articleid);
            base.SetHeader(articleInfo.Title + "-" + TalleLor.BLL.Shop.GetShopInfo().ShopName, articleInfo.KeyWords, articleInfo.Description);
            // The boolean picks the direction: the result for true goes to articleInfo_prev and
            // the result for false to articleInfo_next.
            articleInfo_prev = new TalleLor.BLL.Article().GetNext(articleid, true);
            articleInfo_next = new TalleLor.BLL.Article().GetNext(articleid, false);
        }
    }
}
