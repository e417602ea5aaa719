/*
 * Shows one order's line items to its owner on first load. LoadData fetches the order named by the
 * "oid" parameter and binds its items to the repeater, which raises RProductList_ItemDataBound
 * once per item to add quantities and line totals into tempCount and totalMoney. Those totals are
 * written to ProductCount and SumTotal only after DataBind returns, so binding must come first.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.Web.Component;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Config;

namespace TalleLor.Web.Themes.Default.UserCenter
{
    public class UserOrdersInfo : UserPage
    {
        protected OrdersInfo ordersinfo;
        OrdersItemInfo ordersItemInfo;
        /// <summary>
        /// Running sums filled during binding; they start at zero on each request because ASP.NET
        /// creates a new page object per request.
        /// </summary>
        int tempCount = 0;
        decimal totalMoney = 0.00M;
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected TalleLor.Web.Themes.Default.UserCenter.Ascx.UserMenu UserMenu2;
        protected Literal ShipName;
        protected Repeater RProductList;
        protected Literal ProductCount;
        protected Literal SumTotal;
        protected TalleLor.Web.Themes.Default.Ascx.Footer Footer1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }

        private void LoadData()
        {
            ordersinfo = new Orders().GetModel(GetStringPara("oid"));
            // An order owned by another user is swapped for a blank model, so items are looked up
            // by the blank model's id instead.
            if (ordersinfo.UserId != loginInfo.UserId)
                ordersinfo = new OrdersInfo();
            RProductList.DataSource = new OrdersItem().GetListByOrdersId(ordersinfo.OrderId);
            RProductList.DataBind();
            ProductCount.Text = tempCount.ToString();
            SumTotal.Text = ThemeConfig.GetMoneySign(totalMoney);
        }

        protected void RProductList_ItemDataBound(Object sender, RepeaterItemEventArgs e)
        {
            if (CheckItemType(e))
            {
                ordersItemInfo = (OrdersItemInfo)e.Item.DataItem;
                SetHyperLink(e, "ProductName", ordersItemInfo.ProductName, "~/Product."+ordersItemInfo.ProductId + ".aspx");
                SetLitreal(e, "Extent", ordersItemInfo.Extent);
                SetLitreal(e, "Quantity", ordersItemInfo.Quantity.ToString());
                SetLitreal(e, "SalePrice", ThemeConfig.GetMoneySign(ordersItemInfo.SalePrice));
                // The line total is price times quantity; for example, 12.50 at quantity 3 gives
                // 37.50, which is also added to totalMoney below.
                SetLitreal(e, "SmallPlan", ThemeConfig.GetMoneySign(ordersItemInfo.SalePrice * ordersItemInfo.Quantity));
                tempCount += ordersItemInfo.Quantity;
                totalMoney += ordersItemInfo.SalePrice * ordersItemInfo.Quantity;
            }
        }
    }
}
