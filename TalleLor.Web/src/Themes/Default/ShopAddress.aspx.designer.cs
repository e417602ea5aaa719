namespace TalleLor.Web.Themes.Default
{
    public partial class ShopAddress
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected global::System.Web.UI.WebControls.Repeater RAddressList;
        protected global::System.Web.UI.WebControls.Button SelectAddress;
        protected global::System.Web.UI.WebControls.Literal RName;
        protected global::System.Web.UI.WebControls.Literal RAddress;
        protected global::System.Web.UI.WebControls.Literal RMoblie;
        protected global::System.Web.UI.WebControls.Literal RPhone;
        protected global::System.Web.UI.WebControls.Literal RPostCode;
        protected global::System.Web.UI.WebControls.Literal REmail;
        protected global::System.Web.UI.WebControls.TextBox Name;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RfName;
        protected global::System.Web.UI.WebControls.TextBox Address;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RfAddress;
        protected global::System.Web.UI.WebControls.TextBox PostCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RfPostCode;
        protected global::System.Web.UI.WebControls.TextBox Phone;
        protected global::System.Web.UI.WebControls.TextBox Moblie;
        protected global::System.Web.UI.WebControls.TextBox Email;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RgEmail;
        protected global::System.Web.UI.WebControls.Repeater shippingList;
        protected global::System.Web.UI.WebControls.Repeater PayMentList;
        protected global::System.Web.UI.WebControls.Button Save;
        protected global::TalleLor.Web.Themes.Default.Ascx.Footer Footer1;
    }
}
