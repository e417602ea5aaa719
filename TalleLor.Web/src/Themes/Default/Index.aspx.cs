/*
 * Storefront home page. On the first GET, LoadData sets the page title, keywords and meta
 * description from the shop information. The listing controls declared here produce the rest of
 * the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TalleLor.BLL;
using TalleLor.Model;

namespace TalleLor.Web.Themes.Default
{
    public class Index : TalleLor.Web.Component.BasePage
    {
        protected HtmlForm form1;
        protected TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected TalleLor.Web.Themes.Default.Ascx.CategoryList CategoryList1;
        protected TalleLor.Web.Themes.Default.Ascx.SpecialList SaleProductList1;
        protected TalleLor.Web.Themes.Default.Ascx.NewList NewList1;
        protected TalleLor.Web.Themes.Default.Ascx.NoticeList NoticeList1;
        protected TalleLor.Web.Themes.Default.Ascx.SalesList SalesList1;
        protected TalleLor.Web.Themes.Default.Ascx.ArticleList ArticleList1;
        protected TalleLor.Web.Component.WebSkin WebSkin2;
        protected TalleLor.Web.Component.WebSkin WebSkin1;
        protected TalleLor.Web.Themes.Default.Ascx.Links Links1;
        protected TalleLor.Web.Themes.Default.Ascx.Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }

        void LoadData()
        {
            TalleLor.Model.ShopInfo info = TalleLor.BLL.Shop.GetShopInfo();
            // The title is ShopTitle, a hyphen and ShopName. For example, "Home" and "My Shop"
            // give "Home-My Shop".
            base.SetHeader(info.ShopTitle + "-" + info.ShopName, info.ShopKeyword, info.ShopMeta);
        }
    }
}
