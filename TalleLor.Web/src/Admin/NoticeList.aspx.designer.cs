namespace TalleLor.Web.Admin
{
    public partial class NoticeList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::TalleLor.Controls.PageGrid NoticeGrid;
    }
}
