/*
 * Exposes one product through the public pdInfo field to whatever loads this control, such as the
 * rows of RecommendList.
 */
using System;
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
    public class Product : ControlBase
    {
        public ProductsInfo pdInfo;

        protected void Page_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            
        }
    }
}
