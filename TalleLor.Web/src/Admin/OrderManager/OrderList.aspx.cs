/*
 * Shows a searchable, paged list of orders filtered by order state, payment status and a search
 * key. On the first load the page number and both filters come from the query string, the
 * drop-downs are preselected to match, and InitData queries Orders.GetList. InitData also builds
 * pager links that carry the same filters. On postback, Search reruns InitData with the current
 * control values. page then stays at its default of 0, because it is read only on the first load.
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

namespace TalleLor.Web.Admin.OrderManager
{
    public partial class OrderList : TalleLor.Web.Component.AdminPage
    {
        private int page = 0;
        /// <summary>
        /// InitData passes a literal "{0}" into the first slot so the pager can fill in each page
        /// number, e.g. os 2, ps 1, key "abc" gives
        /// "OrderList.aspx?page={0}&amp;OrderState=2&amp;PaymentStatus=1&amp;searchKey=abc".
        /// </summary>
        private string pageUrl = "OrderList.aspx?page={0}&OrderState={1}&PaymentStatus={2}&searchKey={3}";
        
        private int os = 0;
        private int ps = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                page=base.GetIntPara("page");
                InitOrderState();
                InitPayStatus();
                InitData(); 
            }
        }

        /// <summary>
        /// Selects the OrderState item whose value equals the OrderState query parameter; if
        /// nothing matches, the list keeps its default selection. Every item value must be numeric
        /// for Convert.ToInt32.
        /// </summary>
        private void InitPayStatus()
        { 
            os = base.GetIntPara("OrderState");
            foreach (ListItem li in OrderState.Items)
            {
                if (Convert.ToInt32(li.Value) == os)
                {
                    li.Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Does the same for PaymentStatus, using the PaymentStatus query parameter.
        /// </summary>
        private void InitOrderState()
        { 
            ps= base.GetIntPara("PaymentStatus");
            foreach (ListItem li in PaymentStatus.Items)
            {
                if (Convert.ToInt32(li.Value) == ps)
                {
                    li.Selected = true;
                    break;
                }
            }
        }

        private void InitData()
        {
            // The filters are read back from the drop-downs, so the query values count only
            // through the selection made by the two Init methods.
            os = Convert.ToInt32(OrderState.SelectedValue);
            ps = Convert.ToInt32(PaymentStatus.SelectedValue);
            int totalCount = 0;
            if (!IsPostBack)
                SearchKey.Text = Server.UrlDecode(base.GetStringPara("SearchKey"));
            // GetList fills totalCount through ref, and the pager on the next line uses it.
            PageOrderList.DataSource = new Orders().GetList(SearchKey.Text, os, ps,page, PageOrderList.PageSize, ref totalCount);
            PageOrderList.Pagination(totalCount, page, string.Format(pageUrl, "{0}",os,ps,SearchKey.Text)); 
            PageOrderList.DataBind();
        }

        protected void PageOrderList_RowDataBound(object sender, GridViewRowEventArgs e)
        { 
            if (base.CheckItemType(e))
            {
                ordersInfo = (OrdersInfo)e.Row.DataItem;
                base.SetHyperLink(e, "View","OrderView.aspx?oid=" + ordersInfo.OrderId,true);
                Literal l = (Literal)e.Row.FindControl("OrderState");
                l.Text = Orders.GetOrderState(ordersInfo.OrderState);

                l = (Literal)e.Row.FindControl("PaymentName");
                // The payment cell shows the payment name followed by the payment state text in
                // parentheses.
                l.Text = ordersInfo.PaymentName + "(" + Orders.GetPayState(ordersInfo.PaymentStatus) + ")" ;
            }
        }
        OrdersInfo ordersInfo = null;

        protected void Search_Click(object sender, EventArgs e)
        {
            InitData();
        }

        protected void Save_Click(object sender, EventArgs e)
        { 
        }
    }
}
