namespace TalleLor.Web.Themes.Default.Ascx
{
    public partial class CommentList
    {
        protected global::TalleLor.Controls.PageDataList DCommentList;
    }
}
