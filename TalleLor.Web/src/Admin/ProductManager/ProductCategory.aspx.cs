/*
 * Declares the controls of the product category form: parent drop-down, name, category settings,
 * sequence, keywords and description. It derives directly from System.Web.UI.Page rather than
 * AdminPage, and its load handler is empty, so nothing here binds or saves data.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace TalleLor.Web.Admin.ProductManager
{
    public class ProductCategory : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected DropDownList ParentId;
        protected TalleLor.Controls.HelpTip HelpTip3;
        protected TextBox Name;
        protected TalleLor.Controls.Validate Validate1;
        protected CheckBoxList CategorySet;
        protected TalleLor.Controls.HelpTip HelpTip4;
        protected TextBox Sequence;
        protected TalleLor.Controls.Validate Validate4;
        protected TextBox Keywords;
        protected TalleLor.Controls.Validate Validate3;
        protected TextBox Description;
        protected TalleLor.Controls.Validate Validate5;
        protected TalleLor.Controls.Submit Save;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
