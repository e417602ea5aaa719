namespace TalleLor.Web.Admin
{
    public partial class AdList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
