namespace TalleLor.Web.Admin
{
    public partial class MainInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
