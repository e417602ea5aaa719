/*
 * Shows one category's product page on a first load. It reads page and cid from the query and
 * fetches that page of products with an empty search key and product type 0, taking the total
 * count back through record. It then derives the page count and the breadcrumb navigation, and
 * sets the page title, keywords and description from the category. GetPageUrl builds the paging
 * links from these fields.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Web.Component;

namespace TalleLor.Web.Themes.Default.Ascx
{
    public class ProductCenter : ControlBase
    {
        protected int page = 0;
        protected int categoryid = 0;
        protected int producttype = 0;
        protected int record = 0;
        protected int pagecount = 0;
        protected string navigation="";

        protected IList<ProductsInfo> productsinfo;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                page = GetIntPara("page");
                categoryid = GetIntPara("cid");
                productsinfo = new Products().GetList("",page,pagesize,categoryid,producttype,ref record);
                navigation = Category.GetNavigation(categoryid);

                // When pagesize is 0 the count is skipped and pagecount stays 0.
                if (pagesize != 0)
                    pagecount = GetPageCount(record, pagesize);
                CategoryInfo cInfo = new Category().GetModel(categoryid);
                SetHeader(cInfo.Name + "-" + Shop.GetShopInfo().ShopName, cInfo.Keywords, cInfo.Description);
            }
        }

        protected string GetPageUrl(int page)
        {
            // Clamps only upward: with pagecount 5 and cid 3, page 7 gives "category-3-5.aspx",
            // while pages below 1 pass through unchanged.
            if (page > pagecount)
                page = pagecount;
            return "category-" + categoryid + "-" + page + ".aspx";
        }
    }
}
