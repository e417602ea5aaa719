namespace TalleLor.Web.Themes.Default
{
    public partial class ShopConfirm
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected global::System.Web.UI.WebControls.Literal Name;
        protected global::System.Web.UI.WebControls.Literal Address;
        protected global::System.Web.UI.WebControls.Literal PostCode;
        protected global::System.Web.UI.WebControls.Literal Phone;
        protected global::System.Web.UI.WebControls.Literal Moblie;
        protected global::System.Web.UI.WebControls.Literal Email;
        protected global::System.Web.UI.WebControls.Literal Shipping;
        protected global::System.Web.UI.WebControls.Literal PayMent;
        protected global::System.Web.UI.WebControls.Repeater RProductList;
        protected global::System.Web.UI.WebControls.Literal Total;
        protected global::System.Web.UI.WebControls.Literal PayMentMoney;
        protected global::System.Web.UI.WebControls.Literal OrdersMoney;
        protected global::System.Web.UI.WebControls.Button Save;
        protected global::TalleLor.Web.Themes.Default.Ascx.Footer Footer1;
    }
}
