/*
 * Starts a TenPay payment by filling an Md5Pay with the merchant's account and key and the order's
 * id and total. Pay then asks it for a payment URL. On success the buyer is redirected there;
 * otherwise the returned text is written to the response.
 */
using System;
using TalleLor.Model;
using TalleLor.Utility;
using System.Web;

namespace TalleLor.Pay.TenPay
{
    public class TenPay : IPay
    {

        public void Pay(OrdersInfo orders, PayMentInfo payMentInfo, string returnurl)
        {
            string url = SitePath.GetDomain();
            Md5Pay md5Pay = new Md5Pay();
            md5Pay.Bargainor_id = payMentInfo.Account;
            md5Pay.Key = payMentInfo.Keys;
            md5Pay.Desc = orders.OrderId;
            // The fee is sent in hundredths, so a total of 12.34 becomes 1234. Convert.ToInt64
            // rounds any remaining fraction.
            md5Pay.Total_fee = Convert.ToInt64(orders.Total * 100);
            md5Pay.Sp_billno = orders.OrderId;
            md5Pay.Date = DateTime.Now.ToString("yyyyMMdd");
            md5Pay.Attach = orders.OrderId;
            md5Pay.Return_url = url + "/" + returnurl;
            // The transaction id joins the account, today's date and UnixStamp.
            md5Pay.Transaction_id = md5Pay.Bargainor_id + md5Pay.Date + md5Pay.UnixStamp();
            md5Pay.Spbill_create_ip = SitePath.UserHostAddress;
            string url2 = "";
            if (!md5Pay.GetPayUrl(out url2))
            {
                SitePath.Current.Response.Write(url2);
            }
            else
            {
                SitePath.Current.Response.Redirect(url2);
            }
        }
    }
}
