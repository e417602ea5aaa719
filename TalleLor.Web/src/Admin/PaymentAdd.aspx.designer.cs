namespace TalleLor.Web.Admin
{
    public partial class PayMentAdd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Name;
        protected global::TalleLor.Controls.Validate Validate1;
        protected global::System.Web.UI.WebControls.DropDownList Gateway;
        protected global::TalleLor.Controls.HelpTip HelpTip1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow EmailShow;
        protected global::System.Web.UI.WebControls.TextBox Email;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow AccountShow;
        protected global::System.Web.UI.WebControls.TextBox Account;
        protected global::TalleLor.Controls.Validate Validate2;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow KeysShow;
        protected global::System.Web.UI.WebControls.TextBox Keys;
        protected global::TalleLor.Controls.Validate Validate5;
        protected global::System.Web.UI.WebControls.TextBox Sequence;
        protected global::TalleLor.Controls.Validate Validate4;
        protected global::FredCK.FCKeditorV2.FCKeditor Description;
        protected global::TalleLor.Controls.Submit Save;
    }
}
