namespace TalleLor.Web.Admin.ProductManager
{
    public partial class CategoryList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Literal Nav;
        protected global::TalleLor.Controls.PageGrid PageCategory;
    }
}
