/*
 * Lists the logged-in user's orders ten per page and lets the user cancel them. LoadData reads the
 * page number, fetches that page with the total count returned through record, computes pagecount
 * and binds the page. Each row then shows its id, date, money-formatted total, payment and order
 * state texts, a detail link and a cancel button. The cancel command sets the order's state to 3
 * and reloads, after which that row's button is hidden.
 */
using System;
using System.Collections.Generic;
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
    public class OrderList : UserPage
    {
        protected int page = 0;
        protected int record = 0;
        protected int pagecount = 0;
        /// <summary>
        /// A fixed page size, used both for the query and for pagecount.
        /// </summary>
        protected int pagesize = 10;

        protected IList<OrdersInfo> ordersinfo;
        private OrdersInfo ordersInfo;
        protected HtmlForm form1;
        protected TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected TalleLor.Web.Themes.Default.UserCenter.Ascx.UserMenu UserMenu1;
        protected TalleLor.Web.Themes.Default.Ascx.Footer Footer1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }

        private void LoadData()
        {
            page = GetIntPara("page");
            ordersinfo = new Orders().GetListByUserId(TalleLor.BLL.User.GetLoginInfo().UserId,page,pagesize,ref record);
            if (pagesize != 0)
                pagecount = GetPageCount(record, pagesize);
            // Page-level DataBind binds the page and its child controls, so it must come after the
            // query that fills ordersinfo.
            DataBind();
        }

        protected void POrderList_ItemDataBound(Object sender, RepeaterItemEventArgs e)
        {
            if (CheckItemType(e))
            {
                ordersInfo = (OrdersInfo)e.Item.DataItem;
                SetLitreal(e, "OrderId", ordersInfo.OrderId);
                SetLitreal(e, "OrderDate", ordersInfo.OrderDate.ToString());
                SetLitreal(e, "Total", ThemeConfig.GetMoneySign(ordersInfo.Total));
                SetLitreal(e, "PaymentStatus", Orders.GetPayState(ordersInfo.PaymentStatus));
                SetLitreal(e, "OrderState", Orders.GetOrderState(ordersInfo.OrderState));
                SetHyperLink(e, "Detail", "~/UserCenter/UserOrdersInfo.aspx?oid=" + ordersInfo.OrderId);
                // States 2 and 3 hide the Cancle button. Any other state shows it with the command
                // name Cancle and the order id as its argument.
                if (ordersInfo.OrderState == 3 || ordersInfo.OrderState == 2)
                {
                    ((LinkButton)e.Item.FindControl("Cancle")).Visible = false;
                }
                else
                {
                    SetLinkButton(e, "Cancle", "Cancle", ordersInfo.OrderId);
                }
            }
        }

        protected void POrderList_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            Orders orders = new Orders();
            // CommandArgument carries the order id set in the item-bound handler.
            OrdersInfo ordersInfo = orders.GetModel(e.CommandArgument.ToString());
            ordersInfo.OrderState = 3;
            orders.Update(ordersInfo);
            // Reloading rebinds the list, so the updated order now shows state 3 and no Cancle
            // button.
            LoadData();
        }

        protected string GetPageUrl(int page)
        {
            if (page > pagecount)
                page = pagecount;
            return "orderlist.aspx?page=" + page;
        }
    }
}
