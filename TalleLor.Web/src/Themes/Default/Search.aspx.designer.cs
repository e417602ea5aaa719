namespace TalleLor.Web.Themes.Default
{
    public partial class Search
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected global::TalleLor.Web.Themes.Default.Ascx.CategoryList CategoryList1;
        protected global::TalleLor.Web.Themes.Default.Ascx.ProductSearch ProductSearch1;
        protected global::TalleLor.Web.Themes.Default.Ascx.Footer Footer1;
    }
}
