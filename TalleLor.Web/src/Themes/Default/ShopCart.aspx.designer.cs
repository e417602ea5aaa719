namespace TalleLor.Web.Themes.Default
{
    public partial class ShopCart
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected global::System.Web.UI.WebControls.Repeater RProductList;
        protected global::System.Web.UI.WebControls.Literal SumCount;
        protected global::System.Web.UI.WebControls.Literal Total;
        protected global::System.Web.UI.WebControls.HyperLink Shop;
        protected global::System.Web.UI.WebControls.HyperLink Pay;
        protected global::TalleLor.Web.Themes.Default.Ascx.Footer Footer1;
    }
}
