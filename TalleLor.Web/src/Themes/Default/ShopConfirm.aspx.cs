/*
 * Order confirmation step. On load it shows the address, shipping and payment chosen on
 * ShopAddress. It binds the cart while summing amount, weight and cost into ordersInfo, adds
 * freight, and stores the result in Shopping. Save_Click later takes that stored order and fills
 * in buyer, address, payment and shipping details. It then saves the order with the cart lines,
 * empties the cart and redirects to ShopSucceed with the order id and total.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Config;
using TalleLor.Utility;
using TalleLor.Web.Component;

namespace TalleLor.Web.Themes.Default
{
    public partial class ShopConfirm : BasePage
    {
        //记录订单基本信息和未保存时的订单基本信息
        private OrdersInfo ordersInfo = new OrdersInfo();
        private ShoppingInfo shoppingInfo;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }

        private void LoadData()
        {
            UserAddressInfo address = Shopping.GetAddress();

            // An address with an empty name sends the user back to ShopAddress to choose one.
            if (address.Name == "")
                Response.Redirect("~/ShopAddress.aspx");

            //绑定收货地址
            SetLitreal(Name, address.Name);
            SetLitreal(Address, address.Address);
            SetLitreal(PostCode, address.PostCode);
            SetLitreal(Phone, address.Phone);
            SetLitreal(Moblie, address.Moblie);
            SetLitreal(Email, address.Email);
            SetLitreal(PayMent, Shopping.GetPayMent().Name);
            RProductList.DataSource = Shopping.GetShopCart();
            RProductList.DataBind();
            // Amount is read only after DataBind, because the item handler builds it row by row.
            Total.Text = ThemeConfig.GetMoneySign(ordersInfo.Amount);

            ShippingInfo shippingInfo = Shopping.GetShipping();
            SetLitreal(Shipping, shippingInfo.Name);
            // Freight depends on the total weight gathered during binding. Total is Amount plus
            // Freight, so 25 of goods with 8 freight gives 33.
            ordersInfo.Freight = Shopping.GetShippingMoney(shippingInfo, ordersInfo.Weight);
            ordersInfo.Total = ordersInfo.Amount + ordersInfo.Freight;
            SetLitreal(PayMentMoney, ThemeConfig.GetMoneySign(ordersInfo.Freight));

            SetLitreal(OrdersMoney, ThemeConfig.GetMoneySign(ordersInfo.Total));

            //保存数据到订单
            Shopping.AddOrdersInfo(ordersInfo);
        }

        protected void RProductList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (CheckItemType(e))
            {
                shoppingInfo = (ShoppingInfo)e.Item.DataItem;
                SetHyperLink(e, "ProductName", shoppingInfo.Name, "~/Product." + shoppingInfo.Productid + ".aspx");
                if (shoppingInfo.Extend != "")
                    SetLitreal(e, "extend", shoppingInfo.Extend);
                SetLitreal(e, "ProductCount", shoppingInfo.ProductCount.ToString());
                SetLitreal(e, "SalePrice", ThemeConfig.GetMoneySign(shoppingInfo.Saleprice));
                SetLitreal(e, "Subtotal", ThemeConfig.GetMoneySign(shoppingInfo.Subtotal));
                ordersInfo.Amount += shoppingInfo.Subtotal;
                // Item weight is truncated to a whole number before multiplying: weight 1.8 with
                // count 3 adds 3, not 5.4.
                ordersInfo.Weight += shoppingInfo.ProductCount * (int)shoppingInfo.Weight;
                //增加成本价格，作为以后利润统计
                ordersInfo.CostPrice += shoppingInfo.CostPrice * shoppingInfo.ProductCount;
            }
        }
        protected void Save_Click(object sender, EventArgs e)
        {
            UserAddressInfo address = Shopping.GetAddress();
            PayMentInfo payMent = Shopping.GetPayMent();
            ShippingInfo shipping = Shopping.GetShipping();
            UserInfo user = BLL.User.GetLoginInfo();
            // The totals come from what LoadData stored in Shopping; on this postback no binding
            // runs, so the page's own ordersInfo field would be empty.
            OrdersInfo oInfo = Shopping.GetOrdersInfo();
            oInfo.OrderId = Shopping.GetOrderId();
            oInfo.OrderDate = DateTime.Now;
            oInfo.ConsigneeName = address.Name;
            oInfo.Province = "";
            oInfo.ProvinceId = 0;
            oInfo.Address = address.Address;
            oInfo.PostCode = address.PostCode;
            oInfo.Phone = address.Phone;
            oInfo.Moblie = address.Moblie;
            oInfo.PaymentGateway = payMent.Gateway;
            oInfo.PaymentName = payMent.Name;
            oInfo.CurrencyCode = "";
            oInfo.CurrencyName = "";
            oInfo.Shippingid = shipping.ShippingId;
            oInfo.ShippingName = shipping.Name;
            oInfo.Email = address.Email;
            oInfo.UserId = user.UserId;
            oInfo.Username = user.Name;
            new Orders().Add(oInfo, Shopping.GetShopCart());

            //清空购物车
            Shopping.Remove();
            // The order id and total travel in the query string, where ShopSucceed reads them for
            // display.
            Response.Redirect("~/ShopSucceed.aspx?oid=" + oInfo.OrderId + "&orderMoney=" + oInfo.Total);
        }
    }
}
