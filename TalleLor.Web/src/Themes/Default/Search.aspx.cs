/*
 * Search page whose code-behind does nothing on load; the page's own controls supply its content.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace TalleLor.Web.Themes.Default
{
    public partial class Search : TalleLor.Web.Component.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

    }
}
