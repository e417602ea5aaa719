/*
 * Page_Load is empty, so the page's output comes from the header, category list, product centre
 * and footer controls declared here.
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
    public class Categorys: TalleLor.Web.Component.BasePage
    {
        protected HtmlForm form1;
        protected TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected TalleLor.Web.Themes.Default.Ascx.CategoryList CategoryList1;
        protected TalleLor.Web.Themes.Default.Ascx.ProductCenter ProductCenter1;
        protected TalleLor.Web.Themes.Default.Ascx.Footer Footer1;

          protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
