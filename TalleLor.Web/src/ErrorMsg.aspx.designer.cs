namespace TalleLor.Web
{
    public partial class ErrorMsg
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
