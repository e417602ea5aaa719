/*
 * Shopping cart page. A request with a pid adds that product, with its extend text and num
 * quantity, then redirects to the bare cart URL. Otherwise the cart is bound, with running totals
 * built during binding. Each row can be deleted or have its quantity changed, after which the page
 * reloads.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Config;

namespace TalleLor.Web.Themes.Default
{
    public partial class ShopCart : TalleLor.Web.Component.BasePage
    {
        private int pid = 0;
        /// <summary>
        /// Accumulated by RProductList_ItemDataBound while the cart binds; they belong to one
        /// request and start at zero.
        /// </summary>
        private decimal tempSubtotal = 0;
        private int tempProductCount = 0;
        public IList<ShoppingInfo> shoppinginfo;
        #region 页事件
        protected void Page_Load(object sender, EventArgs e)
        {
            pid = GetIntPara("pid");
            if (!IsPostBack)
            {
                if (pid > 0)
                    AddShopCart();
                LoadData();
            }
        }

        #endregion

        #region 添加商品到数据库
        private void AddShopCart()
        {
            Shopping.Add(pid, GetStringPara("extend"), GetIntPara("num"));

            //清除参数，避免用户刷新添加两个商品
            Response.Redirect("~/Shopcart.aspx");
        }
        #endregion
        private void LoadData()
        {
            RProductList.DataSource = Shopping.GetShopCart();
            RProductList.DataBind();

            // Must follow DataBind, because the totals exist only after every row has been bound.
            // Rows with subtotals 20 and 5 and counts 2 and 1 give Total 25 and SumCount 3.
            SumCount.Text = tempProductCount.ToString();
            Total.Text = ThemeConfig.GetMoneySign(tempSubtotal);

            if (tempProductCount > 0)
            {
                Pay.NavigateUrl = "~/ShopAddress.aspx";
            }
            else
            {
                // With an empty cart the link gets no target, and the click is cancelled after an
                // alert, so it does not lead to ShopAddress from here.
                Pay.Attributes.Add("onclick", "alert('购物车中没有商品,不能去结算');return false;");
            }
        }
        #region 购物车绑定
        private ShoppingInfo shoppingInfo;
        protected void RProductList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (CheckItemType(e))
            {
                shoppingInfo = (ShoppingInfo)e.Item.DataItem;
                SetHyperLink(e, "ProductName", shoppingInfo.Name, BLL.Products.GetLink(shoppingInfo.Productid));
                if (shoppingInfo.Extend != "")
                    SetLitreal(e, "extend", shoppingInfo.Extend);

                // Delete and modify arguments join the product id and the extend text with "|":
                // product 15 with extend "red" gives "15|red".
                SetLinkButton(e, "Del", "Del", shoppingInfo.Productid.ToString() + "|" + shoppingInfo.Extend);
                SetButton(e, "Modify", "Modify", shoppingInfo.Productid.ToString() + "|" +shoppingInfo.Extend);

                TextBox ProductCount = ((TextBox)e.Item.FindControl("ProductCount"));
                ProductCount.Text = shoppingInfo.ProductCount.ToString();

                SetLitreal(e, "SalePrice", ThemeConfig.GetMoneySign(shoppingInfo.Saleprice));
                SetLitreal(e, "Subtotal", ThemeConfig.GetMoneySign(shoppingInfo.Subtotal));
                tempSubtotal += shoppingInfo.Subtotal;
                tempProductCount += shoppingInfo.ProductCount;
            }
        }
        #endregion

        #region 购物车的增，删，改
        protected void RProductList_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            string cmdName = e.CommandName;
            switch (cmdName)
            {
                case "Del":
                    Shopping.Remove(e.CommandArgument.ToString());
                    break;
                case "Modify":
                    TextBox ProductCount = ((TextBox)e.Item.FindControl("ProductCount"));
                    Shopping.Edit(e.CommandArgument.ToString(), ProductCount.Text);
                    break;
            }
            // Redirecting reloads the cart through LoadData, which only binds on non-postback
            // requests.
            Response.Redirect("~/Shopcart.aspx");
        }
        #endregion

    }
}
