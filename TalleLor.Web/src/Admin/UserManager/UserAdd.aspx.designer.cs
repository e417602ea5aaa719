namespace TalleLor.Web.Admin.UserManager
{
    public partial class UserAdd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList GroupId;
        protected global::TalleLor.Controls.HelpTip HelpTip3;
        protected global::System.Web.UI.WebControls.TextBox Name;
        protected global::TalleLor.Controls.Validate Validate2;
        protected global::System.Web.UI.WebControls.TextBox Email;
        protected global::TalleLor.Controls.Validate Validate3;
        protected global::System.Web.UI.WebControls.TextBox PassWord;
        protected global::TalleLor.Controls.Validate VPassWord;
        protected global::TalleLor.Controls.Validate VEditPassWord;
        protected global::System.Web.UI.WebControls.TextBox Question;
        protected global::TalleLor.Controls.Validate Validate5;
        protected global::System.Web.UI.WebControls.TextBox Answer;
        protected global::TalleLor.Controls.Validate Validate6;
        protected global::System.Web.UI.WebControls.TextBox RealName;
        protected global::TalleLor.Controls.Validate Validate1;
        protected global::System.Web.UI.WebControls.RadioButtonList Sex;
        protected global::System.Web.UI.WebControls.TextBox Birthday;
        protected global::System.Web.UI.WebControls.TextBox PostCode;
        protected global::TalleLor.Controls.Validate Validate7;
        protected global::System.Web.UI.WebControls.TextBox Address;
        protected global::TalleLor.Controls.Validate Validate8;
        protected global::System.Web.UI.WebControls.TextBox Phone;
        protected global::TalleLor.Controls.Validate Validate9;
        protected global::System.Web.UI.WebControls.TextBox Mobile;
        protected global::TalleLor.Controls.Validate Validate10;
        protected global::System.Web.UI.WebControls.TextBox QQ;
        protected global::TalleLor.Controls.Validate Validate11;
        protected global::TalleLor.Controls.Submit Save;
    }
}
