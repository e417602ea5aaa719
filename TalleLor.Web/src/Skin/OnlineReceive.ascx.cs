/*
 * Return page for online payments. Page_Load picks an order id from the request, loads the order
 * and the OnlinePay settings for its payment type, then switches on pay.State to one of three
 * checkers. Each checker rebuilds an MD5 signature from request fields and the stored key and
 * compares it with the one sent. A match with a success status leads to ShowBankInfo, which shows
 * the order number, amount and date and updates the order. Any other outcome leads to ShowError,
 * which writes an error text and ends the response.
 */
namespace TalleLor.Web.Skin
{
    using TalleLor.Components;
    using TalleLor.Components.Business;
    using TalleLor.Components.WebBase;
    using System;
    using System.Collections.Specialized;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class OnlineReceive : CalveLiaControl
    {
        protected HtmlForm Form1;
        protected Literal OrderFormNum;
        protected Literal OrderFormMoney;
        protected Literal PayDate;

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                // The checks run in order and each overwrites the last, so v_oid beats
                // out_trade_no, which beats orderid; with none present, the order is built from an
                // empty id.
                string orderid = string.Empty;
                if (base.Request["orderid"] != null)
                {
                    orderid = base.Request["orderid"];
                }
                if (base.Request["out_trade_no"] != null)
                {
                    orderid = base.Request["out_trade_no"];
                }
                if (base.Request["v_oid"] != null)
                {
                    orderid = base.Request["v_oid"];
                }
                OrderForm form = new OrderForm(orderid);
                OnlinePay pay = new OnlinePay(form.PayMentType);
                string state = pay.State;
                if (state == null)
                {
                    this.ShowError();
                }
                else
                {
                    // Each known State value selects one checker, and any other value ends with
                    // ShowError.
                    switch (state)
                    {
                        case "BAFBB67BD44051894E0079E39BFBFCFD9D1DA9F4":
                            this.KuaiQian(pay);
                            return;

                        case "FB89C81A12FA4E351B09559B3EE3D414F15808D1":
                            this.ZhiFuBao(pay);
                            return;

                        case "87F7261A86DE75F6EE3184154D581EF2932D7094":
                            this.WangYin(pay);
                            return;

                        default:
                            this.ShowError();
                            return;
                    }
                }
            }
        }

        private void KuaiQian(OnlinePay op)
        {
            string md5key = op.Key;
            string merchantId = base.Request["merchant_id"];
            string orderid = base.Request["orderid"];
            string totalmoney = base.Request["amount"];
            string date = base.Request["date"];
            string succeed = base.Request["succeed"];
            string mac = base.Request["mac"];
            // Fields are joined as name=value pairs in a fixed order with the key appended as
            // merchant_key, and the hex digest is upper-cased, so mac must be upper-case to match.
            string sign = Utils.GetMD5("merchant_id=" + merchantId + "&orderid=" + orderid + "&amount=" + totalmoney + "&date=" + date + "&succeed=" + succeed + "&merchant_key=" + md5key).ToUpper();
            if (mac == sign)
            {
                // Only the exact value "Y" counts as success.
                if (succeed == "Y")
                {
                    this.ShowBankInfo(orderid, totalmoney);
                }
                else
                {
                    this.ShowError();
                }
            }
            else
            {
                this.ShowError();
            }
        }

        private void ZhiFuBao(OnlinePay op)
        {
            string key = op.Key;
            NameValueCollection queryString = base.Request.QueryString;
            string[] allKeys = queryString.AllKeys;
            // The query keys are sorted and joined as name=value pairs with "&", leaving out sign
            // and sign_type. The key is then appended with no separator.
            string[] sortedKeys = OnlinePay.BubbleSort(allKeys);
            string signSource = "";
            for (int i = 0; i < sortedKeys.Length; i++)
            {
                if ((sortedKeys[i] != "sign") && (sortedKeys[i] != "sign_type"))
                {
                    if (i == (sortedKeys.Length - 1))
                    {
                        signSource = signSource + sortedKeys[i] + "=" + base.Request.QueryString[sortedKeys[i]];
                    }
                    else
                    {
                        signSource = signSource + sortedKeys[i] + "=" + base.Request.QueryString[sortedKeys[i]] + "&";
                    }
                }
            }
            signSource = signSource + key;
            string sign = OnlinePay.GetMD5(signSource);
            string requestSign = base.Request.QueryString["sign"];
            string orderid = base.Request.QueryString["out_trade_no"];
            string totalmoney = base.Request.QueryString["total_fee"];
            if (sign == requestSign)
            {
                // The status is compared case-insensitively against WAIT_SELLER_SEND_GOODS, and
                // any other status is treated as a failure.
                if (base.Request.QueryString["trade_status"].ToLower() == "WAIT_SELLER_SEND_GOODS".ToLower())
                {
                    this.ShowBankInfo(orderid, totalmoney);
                }
                else
                {
                    this.ShowError();
                }
            }
            else
            {
                this.ShowError();
            }
        }

        private void WangYin(OnlinePay op)
        {
            string mid = op.Key;
            string v_oid = base.Request["v_oid"];
            string v_pstatus = base.Request["v_pstatus"];
            string v_pstring = base.Request["v_pstring"];
            string v_pmode = base.Request["v_pmode"];
            string v_md5str = base.Request["v_md5str"];
            string totalmoney = base.Request["v_amount"];
            string v_moneytype = base.Request["v_moneytype"];
            string remark1 = base.Request["remark1"];
            string orderid = base.Request["remark2"];
            // The values are joined with no separators in the order v_oid, v_pstatus, v_amount,
            // v_moneytype, key, and the comparison is case-sensitive.
            string signSource = v_oid + v_pstatus + totalmoney + v_moneytype + mid;
            bool flag = Utils.GetMD5(signSource) == v_md5str;
            if (flag)
            {
                // Only the status "20" counts as paid.
                if (v_pstatus.Equals("20"))
                {
                    this.ShowBankInfo(v_oid, totalmoney);
                }
                else
                {
                    this.ShowError();
                }
            }
            else
            {
                this.ShowError();
            }
        }

        private void ShowBankInfo(string orderid, string totalmoney)
        {
            base.BinderLiteral(this.OrderFormNum, orderid);
            // The amount arrives as a string and is converted to decimal, so a non-numeric value
            // throws here. The date uses the pattern year 年 month 月 day 日.
            base.BinderLiteral(this.OrderFormMoney, Utils.GetMoneyString(Convert.ToDecimal(totalmoney)));
            base.BinderLiteral(this.PayDate, DateTime.Now.ToString("yyyy年MM月dd日"));
            // The order is reloaded by id and gets IsSuccess 2 and State 3. This runs every time a
            // verified return is shown, so a repeat visit writes the same values again.
            OrderForm form = new OrderForm(orderid);
            form.IsSuccess = 2;
            form.State = 3;
            form.Update();
        }

        private void ShowError()
        {
            base.Response.Write(base.Language.OnlinePayError);
            // Response.End stops the page, so no other output follows the error text.
            base.Response.End();
        }
    }
}
