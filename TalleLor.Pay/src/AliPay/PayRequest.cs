/*
 * Checks an Alipay return for an order and marks the order paid when it holds. Receive asks the
 * gateway to confirm the notify_id through Get_Http, then rebuilds the signature from the query
 * string and compares it with the sign that was sent. It also compares the order id and price with
 * the stored order. If every check passes, the order is updated and the buyer is redirected;
 * otherwise "fail" is written.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Globalization;
using TalleLor.Model;
using TalleLor.Utility;
using TalleLor.BLL;

namespace TalleLor.Pay.AliPay
{
    public class PayRequest : IPayRequest
    {
        /// <summary>
        /// Returns the response body as one string. On any exception it returns the error message
        /// with a prefix instead of throwing.
        /// </summary>
        public string Get_Http(string a_strUrl, int timeout)
        {
            string strResult;
            try
            {
                HttpWebRequest myReq = (HttpWebRequest)HttpWebRequest.Create(a_strUrl);
                myReq.Timeout = timeout;
                HttpWebResponse HttpWResp = (HttpWebResponse)myReq.GetResponse();
                Stream myStream = HttpWResp.GetResponseStream();
                StreamReader sr = new StreamReader(myStream, Encoding.Default);
                StringBuilder strBuilder = new StringBuilder();
                while (-1 != sr.Peek())
                {
                    // ReadLine drops the line breaks, so the lines are joined with no separator.
                    strBuilder.Append(sr.ReadLine());
                }

                strResult = strBuilder.ToString();
            }
            catch (Exception exp)
            {
                // Receive checks for exactly "true", so this error text makes verification fail.
                strResult = "错误：" + exp.Message;

            }

            return strResult;
        }

        public void Receive(OrdersInfo orders, PayMentInfo payMentInfo, string returnurl)
        {
            // As in AliPay.Pay, the configured Url must end in '?' or '&' for this query to
            // attach.
            string aliurl = PayConfig.GetModel(payMentInfo.Gateway).Url + "service=notify_verify";
            string key = payMentInfo.Keys;
            string partner = payMentInfo.Account;
            string input_charset = "utf-8";
            aliurl += "&partner=" + partner + "&notify_id=" + SitePath.Current.Request.QueryString["notify_id"];
            // The timeout is in milliseconds, so 120000 is two minutes.
            string responseTxt = Get_Http(aliurl, 120000);
            System.Collections.Specialized.NameValueCollection coll;
            coll = SitePath.Current.Request.QueryString;
            String[] requestarr = coll.AllKeys;
            // The keys are reordered by Md5Pay.BubbleSort before they are joined, so the order of
            // the signed string follows that method.
            requestarr = Md5Pay.BubbleSort(requestarr);
            StringBuilder sbuilder = new StringBuilder();
            for (int i = 0; i < requestarr.Length; i++)
            {
                // Empty values and the sign fields are left out of the signed string. The '&' is
                // left off only when the index is the last one.
                if (SitePath.Current.Request.QueryString[requestarr[i]] != "" && requestarr[i] != "sign" && requestarr[i] != "sign_type")
                {
                    if (i == requestarr.Length - 1)
                    {
                        sbuilder.Append(requestarr[i] + "=" + SitePath.Current.Request.QueryString[requestarr[i]]);
                    }
                    else
                    {
                        sbuilder.Append(requestarr[i] + "=" + SitePath.Current.Request.QueryString[requestarr[i]] + "&");
                    }

                }
            }

            // The key is appended with no separator, then the whole string is hashed with MD5 in
            // utf-8.
            sbuilder.Append(key);
            string POSTsign = Md5Pay.GetMD5(sbuilder.ToString(), input_charset);
            string getsign = SitePath.Current.Request.QueryString["sign"];
            string OrderId = SitePath.Current.Request.QueryString["out_trade_no"];
            string totalmoney = SitePath.Current.Request.QueryString["price"];
            decimal paidAmount;
            // The price is parsed with invariant culture. Decimal equality ignores scale, so
            // "99.50" matches an Amount of 99.5.
            if (POSTsign == getsign && responseTxt == "true"
                && string.Equals(OrderId, orders.OrderId, StringComparison.Ordinal)
                && decimal.TryParse(totalmoney, NumberStyles.Number, CultureInfo.InvariantCulture, out paidAmount)
                && paidAmount == orders.Amount)
            {
                orders.PaymentStatus = (int)PaymentStatus.GetPaymentOrders;
                orders.OrderState = (int)PaymentStatus.Paymented;
                new Orders().Update(orders);
                // The update is saved before the redirect, and the redirect passes the id and
                // price from the query string.
                SitePath.Current.Response.Redirect(SitePath.GetDomain() + "/" + returnurl + "?oid=" + OrderId + "&totalmoney=" + totalmoney);
            }
            else
            {
                SitePath.Current.Response.Write("fail");
            }
        }
    }
}
