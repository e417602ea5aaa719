/*
 * Fetches the sales product list into the public productsinfo field, using the inherited pagesize
 * and titlemaxlength. The rendered output is cached for 600 seconds, so the call runs only when
 * the cache is refilled.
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
    [PartialCaching(600)]
    public class SalesList : ControlBase
    {
        public IList<ProductsInfo> productsinfo;

        protected void Page_Load(object sender, EventArgs e)
        {
            productsinfo = new Products().GetSalesList(pagesize, titlemaxlength);
        }
    }
}
