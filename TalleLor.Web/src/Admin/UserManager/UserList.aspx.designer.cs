namespace TalleLor.Web.Admin.UserManager
{
    public partial class UserList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList GroupId;
        protected global::System.Web.UI.WebControls.DropDownList UserState;
        protected global::System.Web.UI.WebControls.TextBox Searchkey;
        protected global::System.Web.UI.WebControls.Button Search;
        protected global::TalleLor.Controls.PageGrid PageUser;
    }
}
