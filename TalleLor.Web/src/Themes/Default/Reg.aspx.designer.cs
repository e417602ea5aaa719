namespace TalleLor.Web.Themes.Default
{
    public partial class Reg
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected global::System.Web.UI.WebControls.Panel LoginPanel;
        protected global::System.Web.UI.WebControls.TextBox LUserName;
        protected global::TalleLor.Controls.Validate VLUserName;
        protected global::System.Web.UI.WebControls.TextBox LPassWord;
        protected global::TalleLor.Controls.Validate VLPassWord;
        protected global::TalleLor.Controls.WebSubmit Login;
        protected global::System.Web.UI.WebControls.Panel RegPanel;
        protected global::System.Web.UI.WebControls.TextBox UserName;
        protected global::TalleLor.Controls.Validate VUserName;
        protected global::System.Web.UI.WebControls.TextBox PassWord;
        protected global::TalleLor.Controls.Validate VPassWord;
        protected global::System.Web.UI.WebControls.TextBox ConfirmPassWord;
        protected global::TalleLor.Controls.Validate VConfirmPassWord;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::TalleLor.Controls.WebSubmit RegUser;
        protected global::TalleLor.Web.Themes.Default.Ascx.Footer Footer1;
    }
}
