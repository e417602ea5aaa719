namespace TalleLor.Web.Themes.Default
{
    public partial class Product
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected global::TalleLor.Web.Themes.Default.Ascx.CategoryList CategoryList1;
        protected global::TalleLor.Web.Themes.Default.Ascx.Recently Recently1;
        protected global::TalleLor.Controls.PageDataList DCommentList;
        protected global::System.Web.UI.WebControls.TextBox Email;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator REmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RgEmail;
        protected global::System.Web.UI.WebControls.TextBox Code;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RCode;
        protected global::System.Web.UI.WebControls.TextBox Content;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RContent;
        protected global::System.Web.UI.WebControls.Button AddComment;
        protected global::TalleLor.Web.Themes.Default.Ascx.Footer Footer1;
    }
}
