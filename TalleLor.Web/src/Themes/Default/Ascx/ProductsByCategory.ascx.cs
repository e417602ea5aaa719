/*
 * Loads the category whose id is the inherited showid, and its products through
 * GetListByCategoryId(showid, pagesize), keeping both in protected fields. There is no caching or
 * postback check, so this runs on every request.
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
    public class ProductsByCategory : ControlBase
    {
        protected IList<ProductsInfo> Products;
        protected CategoryInfo CategoryInfo;

        protected void Page_Load(object sender, EventArgs e)
        {
            CategoryInfo = new Category().GetModel(showid);
            Products = new Products().GetListByCategoryId(showid, pagesize);
        }
    }
}
