namespace TalleLor.Web.Admin
{
    public partial class ArticleCategory
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::TalleLor.Controls.PageGrid PageHelpCategory;
        protected global::System.Web.UI.WebControls.TextBox CName;
        protected global::TalleLor.Controls.Validate Validate1;
        protected global::TalleLor.Controls.UpLoadImg Icon;
        protected global::TalleLor.Controls.Validate Validate2;
        protected global::System.Web.UI.WebControls.TextBox Sequence;
        protected global::TalleLor.Controls.Validate Validate4;
        protected global::System.Web.UI.WebControls.RadioButtonList Location;
        protected global::System.Web.UI.WebControls.TextBox keywords;
        protected global::TalleLor.Controls.Validate Validate3;
        protected global::System.Web.UI.WebControls.TextBox description;
        protected global::TalleLor.Controls.Validate Validate5;
        protected global::TalleLor.Controls.Submit Save;
    }
}
