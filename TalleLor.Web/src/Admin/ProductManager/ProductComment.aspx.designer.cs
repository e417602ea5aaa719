namespace TalleLor.Web.Admin.ProductManager
{
    public partial class ProductComment
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList CategoryId;
        protected global::System.Web.UI.WebControls.DropDownList BrandId;
        protected global::System.Web.UI.WebControls.TextBox ProductNumber;
        protected global::System.Web.UI.WebControls.TextBox ProductName;
        protected global::System.Web.UI.WebControls.Button Search;
        protected global::TalleLor.Controls.PageGrid PageComment;
    }
}
