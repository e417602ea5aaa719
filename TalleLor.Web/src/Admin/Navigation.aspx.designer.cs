namespace TalleLor.Web.Admin
{
    public partial class Navigation
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::TalleLor.Controls.PageGrid PageNav;
    }
}
