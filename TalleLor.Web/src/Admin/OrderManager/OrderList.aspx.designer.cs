namespace TalleLor.Web.Admin.OrderManager
{
    public partial class OrderList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox SearchKey;
        protected global::System.Web.UI.WebControls.DropDownList OrderState;
        protected global::System.Web.UI.WebControls.DropDownList PaymentStatus;
        protected global::System.Web.UI.WebControls.Button Search;
        protected global::System.Web.UI.WebControls.DropDownList ProductState;
        protected global::System.Web.UI.WebControls.Button Save;
        protected global::TalleLor.Controls.PageGrid PageOrderList;
    }
}
