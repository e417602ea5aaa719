namespace TalleLor.Web.Themes.Default
{
    public partial class PayRecive
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected global::System.Web.UI.WebControls.Literal OrderId;
        protected global::System.Web.UI.WebControls.Literal Total;
        protected global::System.Web.UI.WebControls.Literal PayDate;
        protected global::TalleLor.Web.Themes.Default.Ascx.Footer Footer1;
    }
}
