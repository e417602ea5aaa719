namespace TalleLor.Web.Admin
{
    public partial class ShippingList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::TalleLor.Controls.PageGrid ShippingGrid;
    }
}
