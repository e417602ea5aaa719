namespace TalleLor.Web.Admin
{
    public partial class ImagesConfig
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button CreateImage;
    }
}
