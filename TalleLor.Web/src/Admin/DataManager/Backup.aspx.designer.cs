namespace TalleLor.Web.Admin.DataManager
{
    public partial class Backup
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox DataName;
        protected global::TalleLor.Controls.Submit Save;
        protected global::TalleLor.Controls.Validate VSmtp;
        protected global::System.Web.UI.WebControls.Button Compression;
    }
}
