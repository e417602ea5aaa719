/*
 * Displays one order, chosen by the oid query parameter, with its consignee details, totals and
 * item list. It lets the admin change the order state, payment status, ship name and shipping
 * number. Item subtotals are added to totalMoney while the repeater binds, so SumTotal is written
 * only after DataBind. Save reloads the order, overwrites the four editable fields and updates it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TalleLor.Model;
using TalleLor.BLL;
using TalleLor.Config;
using TalleLor.Utility;
namespace TalleLor.Web.Admin.OrderManager
{
    public partial class OrderView : TalleLor.Web.Component.AdminPage
    {
        /// <summary>
        /// Running sum of item subtotals. A page instance is created for each request, so it starts
        /// at 0 and is filled only when InitData binds on the first load.
        /// </summary>
        decimal totalMoney=0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitData();
            }
        }

        private void InitData()
        {
            OrdersInfo info = new Orders().GetModel(base.GetStringPara("oid"));
            ConsigneeName.Text = info.ConsigneeName;
            Address.Text = info.Address;
            PostCode.Text = info.PostCode;
            Email.Text = info.Email;
            Phone.Text = info.Phone;
            OrderId.Text = info.OrderId;
            OrderDate.Text = info.OrderDate.ToString();
            ShippingName.Text = info.ShippingName;
            Freight.Text = ThemeConfig.GetMoneySign(info.Freight);
            PaymentName.Text = info.PaymentName;
            Total.Text = ThemeConfig.GetMoneySign(info.Total);
            // Both radio lists are set by index: state 0 selects the first item. Save_Click reads
            // SelectedIndex back the same way, so the item order must follow the state numbers.
            OrderState.SelectedIndex = info.OrderState;
            PaymentStatus.SelectedIndex = info.PaymentStatus;
            ShipOrderNumber.Text = info.ShipOrderNumber;
            ShipName.Text = info.ShipName;
            Remark.Text = info.Remark;
            Moblie.Text = info.Moblie;
            RProductList.DataSource = new OrdersItem().GetListByOrdersId(info.OrderId);
            RProductList.DataBind();
            // This must follow DataBind, because until then totalMoney is still 0; items of 10.00
            // × 3 and 5.50 × 2 give 41.00.
            SumTotal.Text = ThemeConfig.GetMoneySign(totalMoney);
        }
        OrdersItemInfo ordersItemInfo = null;

        protected void RProductList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        { 
            if(base.CheckItemType(e))
            {
                ordersItemInfo = (OrdersItemInfo)e.Item.DataItem;
                base.SetHyperLink(e, "ProductName", ordersItemInfo.ProductName, Products.GetLink(ordersItemInfo.ProductId), true);
                base.SetLitreal(e, "Extent", ordersItemInfo.Extent);
                base.SetLitreal(e, "Quantity", ordersItemInfo.Quantity.ToString());
                base.SetLitreal(e, "SalePrice", ThemeConfig.GetMoneySign(ordersItemInfo.SalePrice));
                base.SetLitreal(e, "SmallPlan", ThemeConfig.GetMoneySign(ordersItemInfo.SalePrice * ordersItemInfo.Quantity));
                // The line subtotal is SalePrice × Quantity, the same figure shown in SmallPlan.
                totalMoney += ordersItemInfo.SalePrice*ordersItemInfo.Quantity;
            }
        }

        protected void Save_Click(object sender, EventArgs e)
        {
            TalleLor.BLL.Orders bo = new BLL.Orders();
            // The order is reloaded, so fields not on the form keep their stored values and only
            // the four edited ones change.
            OrdersInfo info = bo.GetModel(base.GetStringPara("oid"));
            info.OrderState = OrderState.SelectedIndex;
            info.PaymentStatus = PaymentStatus.SelectedIndex;
            info.ShipName = ShipName.Text;
            info.ShipOrderNumber =ShipOrderNumber.Text;
            bo.Update(info);

            MessageBox.Show(this.Page,"订单状态保存成功");
        }   
    }
}
