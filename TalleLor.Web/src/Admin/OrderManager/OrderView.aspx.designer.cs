namespace TalleLor.Web.Admin.OrderManager
{
    public partial class OrderView
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Literal OrderId;
        protected global::System.Web.UI.WebControls.Literal OrderDate;
        protected global::System.Web.UI.WebControls.Repeater RProductList;
        protected global::System.Web.UI.WebControls.Literal ConsigneeName;
        protected global::System.Web.UI.WebControls.Literal Email;
        protected global::System.Web.UI.WebControls.Literal Phone;
        protected global::System.Web.UI.WebControls.Literal Moblie;
        protected global::System.Web.UI.WebControls.Literal PaymentName;
        protected global::System.Web.UI.WebControls.Literal ShippingName;
        protected global::System.Web.UI.WebControls.Literal Address;
        protected global::System.Web.UI.WebControls.Literal PostCode;
        protected global::System.Web.UI.WebControls.Literal Remark;
        protected global::System.Web.UI.WebControls.Literal SumTotal;
        protected global::System.Web.UI.WebControls.Literal Freight;
        protected global::System.Web.UI.WebControls.Literal Literal3;
        protected global::System.Web.UI.WebControls.Literal Total;
        protected global::System.Web.UI.WebControls.RadioButtonList OrderState;
        protected global::System.Web.UI.WebControls.RadioButtonList PaymentStatus;
        protected global::System.Web.UI.WebControls.TextBox ShipName;
        protected global::System.Web.UI.WebControls.TextBox ShipOrderNumber;
        protected global::System.Web.UI.WebControls.Button Save;
    }
}
