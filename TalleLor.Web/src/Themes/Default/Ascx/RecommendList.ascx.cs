/*
 * Gives each DRecommendList row a Product control, loaded from the path stored under the theme
 * setting ProductByCategoryStyle. The rendered output is cached for 600 seconds.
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
    [PartialCaching(600)]
    public class RecommendList : ControlBase
    {
        protected DataList DRecommendList;

        protected void Page_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
        }

        protected void DRecommendList_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if (CheckItemType(e))
            {
                // The cast throws InvalidCastException if the configured control is not a Product.
                Product control = (Product)LoadControl(ThemeConfig.GetValue("ProductByCategoryStyle"));
                e.Item.Controls.Add(control);
            }
        }
    }
}
