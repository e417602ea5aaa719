/*
 * Shows one help entry on the storefront. LoadData loads the entry named by "hid" and puts its
 * title and content into literals. It also sets the page header to "title-shop name" with the
 * entry's keywords and description.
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
    public class Help : TalleLor.Web.Component.BasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected TalleLor.Web.Themes.Default.Ascx.HelpList HelpList1;
        protected Literal HelpTitle;
        protected Literal Content;
        protected TalleLor.Web.Themes.Default.Ascx.Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }
        void LoadData()
        {
            TalleLor.Model.HelpInfo info = new TalleLor.BLL.Help().GetModel(base.GetIntPara("hid"));
            HelpTitle.Text = info.Title;
            // A Literal outputs Text as given, so HTML entered in the admin editor appears as
            // markup.
            Content.Text = info.Content;
            base.SetHeader(info.Title + "-" + TalleLor.BLL.Shop.GetShopInfo().ShopName, info.KeyWords, info.Description);
        }
    }
}
