namespace TalleLor.Web.Admin.EmailManager
{
    public partial class EmailConfig
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Smtp;
        protected global::TalleLor.Controls.Validate VSmtp;
        protected global::System.Web.UI.WebControls.TextBox port;
        protected global::TalleLor.Controls.Validate Vport;
        protected global::System.Web.UI.WebControls.TextBox Email;
        protected global::TalleLor.Controls.Validate VEmail;
        protected global::System.Web.UI.WebControls.TextBox PassWord;
        protected global::TalleLor.Controls.Validate VPassWord;
        protected global::System.Web.UI.WebControls.TextBox RestoreEmail;
        protected global::TalleLor.Controls.Validate VRestoreEmail;
        protected global::System.Web.UI.WebControls.TextBox EmailTest;
        protected global::TalleLor.Controls.Validate Validate1;
        protected global::TalleLor.Controls.Submit Save;
    }
}
