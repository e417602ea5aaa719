namespace TalleLor.Web.Admin
{
    public partial class VotesItem
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::TalleLor.Controls.PageGrid PageVotes;
        protected global::System.Web.UI.WebControls.TextBox IName;
        protected global::TalleLor.Controls.Validate Validate1;
        protected global::TalleLor.Controls.Submit Save;
    }
}
