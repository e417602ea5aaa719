namespace TalleLor.Web.Admin
{
    public partial class Configs
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox ShopName;
        protected global::TalleLor.Controls.Validate Validate1;
        protected global::TalleLor.Controls.UpLoadImg Logo;
        protected global::TalleLor.Controls.Validate Validate2;
        protected global::System.Web.UI.WebControls.TextBox Domain;
        protected global::TalleLor.Controls.Validate Validate3;
        protected global::System.Web.UI.WebControls.TextBox Email;
        protected global::TalleLor.Controls.Validate Validate4;
        protected global::System.Web.UI.WebControls.TextBox Copyright;
        protected global::TalleLor.Controls.Validate Validate5;
        protected global::System.Web.UI.WebControls.RadioButtonList ShopOn;
        protected global::TalleLor.Controls.HelpTip HelpTip1;
        protected global::System.Web.UI.WebControls.TextBox Cause;
        protected global::TalleLor.Controls.Validate Validate6;
        protected global::System.Web.UI.WebControls.TextBox ShopTitle;
        protected global::TalleLor.Controls.Validate Validate7;
        protected global::System.Web.UI.WebControls.TextBox ShopMeta;
        protected global::TalleLor.Controls.Validate Validate8;
        protected global::System.Web.UI.WebControls.TextBox ShopKeyword;
        protected global::TalleLor.Controls.Validate Validate9;
        protected global::FredCK.FCKeditorV2.FCKeditor Footer;
        protected global::System.Web.UI.WebControls.Button Save;
    }
}
