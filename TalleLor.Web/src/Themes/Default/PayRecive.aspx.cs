/*
 * Payment return page with two modes. With an oid query value it displays that order's id, total
 * and today's date. Without one, it looks for an order id under gateway-style parameter names and
 * hands the loaded order to PayConfig.Receive.
 */
using System;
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
    public partial class PayRecive : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }
        private void LoadData()
        {
            //取出当前订单操作状态
            if (Request.QueryString["oid"] != null)
            {
                SetLitreal(OrderId, Server.HtmlEncode(Request.QueryString["oid"].ToString()));
                SetLitreal(Total, ThemeConfig.GetMoneySign(new Orders().GetModel(Request.QueryString["oid"].ToString()).Total));
                SetLitreal(PayDate, DateTime.Now.ToString("yyyy年MM月dd日"));
            }
            else
            {
                // Candidate parameter names are passed pipe-separated; an empty result means no id
                // was found, and nothing is processed.
                string orderId = GetStringsPara("orderid|out_trade_no|v_oid|Sp_billno");
                if (orderId != "")
                    TalleLor.Pay.PayConfig.Receive(new Orders().GetModel(orderId)); 
            }
        }
    }
}
