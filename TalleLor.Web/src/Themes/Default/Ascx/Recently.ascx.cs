/*
 * Fills producstinfo from the static Products.GetRecently on a first load. On a postback LoadData
 * is not called, so the field stays null.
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
using TalleLor.Config;

namespace TalleLor.Web.Themes.Default.Ascx
{
    public class Recently : ControlBase
    {
        protected IList<ProductsInfo> producstinfo;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }

        private void LoadData()
        {
            producstinfo = Products.GetRecently();
        }
    }
}
