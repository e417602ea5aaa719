/*
 * Starts an Alipay payment for an order by writing an auto-submitting HTML form to the current
 * response. Pay gathers fixed service settings, the merchant's account, email and key from the
 * payment record, and the order's id, amount and freight. It signs them with Md5Pay.CreatUrl and
 * repeats them as hidden fields. A script then posts the form to the configured gateway. No value
 * is returned, so the page output is the whole result.
 */
using System;
using TalleLor.Model;
using TalleLor.Utility;
using System.Web;

namespace TalleLor.Pay.AliPay
{
    public class AliPay : IPay
    {


        public void Pay(OrdersInfo orders, PayMentInfo payMentInfo, string returnurl)
        {
            string url = SitePath.GetDomain();
            // The configured Url must already end in '?' or '&', because "_input_charset=" is
            // appended to it directly in the form action.
            String gateway = PayConfig.GetModel(payMentInfo.Gateway).Url;//支付接口 (pay.config 中该接口的 url)
            String service = "create_partner_trade_by_buyer";//服务
            String seller_email = payMentInfo.Email;//商户账户
            String sign_type = "MD5";//MD5加密方式
            String key = payMentInfo.Keys;//Key安全校验码由数字和字母组成的32位字符
            String partner = payMentInfo.Account;//支付企业账户ID
            String input_charset = "utf-8";//参数编码字符集
            String show_url = "www.shop.example";//显示URL
            String out_trade_no = orders.OrderId;//商户网站订单系统中唯一订单号，必填
            String subject = "订单包括多件商品";		//商品名称
            String body = "订单包括多件商品";	//商品描述
            // The whole order amount is sent as one item price with quantity "1", and freight goes
            // separately as logistics_fee.
            String price = orders.Amount.ToString();//商品价格
            String quantity = "1";//购买数量
            String logistics_type = "EXPRESS";//物流配送方式
            String logistics_fee = orders.Freight.ToString();//物流费用
            String logistics_payment = "BUYER_PAY";//物流费用支付方式
            // Both URLs point at the same page on the site's domain, so that page receives both
            // the buyer's return and the gateway's notice.
            String notify_url = url + "/" + returnurl;//通知URL
            String return_url = url + "/" + returnurl;
            // The key is used only to compute the signature and is never written into the form.
            // Any value changed in the hidden fields below must also be changed in this call, or
            // the posted values will differ from what was signed.
            String sign = Md5Pay.CreatUrl(gateway, service, partner, sign_type, out_trade_no, subject, body, price, show_url, seller_email, key, return_url, input_charset, notify_url, logistics_type, logistics_fee, logistics_payment, quantity);//MD5根据订单参数算出SIGN
            // Everything from here to the closing script tag is written in sequence to the same
            // response, so nothing else should be written in between.
            SitePath.Current.Response.Write("<form name='alipaysubmit' method='post' action='" + gateway + "_input_charset=" + input_charset + "'>");
            SitePath.Current.Response.Write("<input type='hidden' name='service' value=" + service + ">");
            SitePath.Current.Response.Write("<input type='hidden' name='partner' value=" + partner + ">");
            SitePath.Current.Response.Write("<input type='hidden' name='sign_type' value=" + sign_type + ">");
            SitePath.Current.Response.Write("<input type='hidden' name='out_trade_no' value=" + out_trade_no + ">");
            SitePath.Current.Response.Write("<input type='hidden' name='subject' value=" + subject + ">");
            SitePath.Current.Response.Write("<input type='hidden' name='body' value=" + body + ">");
            SitePath.Current.Response.Write("<input type='hidden' name='price' value=" + price + ">");
            SitePath.Current.Response.Write("<input type='hidden' name='show_url' value=" + show_url + ">");
            SitePath.Current.Response.Write("<input type='hidden' name='seller_email' value=" + seller_email + ">");
            SitePath.Current.Response.Write("<input type='hidden' name='return_url' value=" + return_url + ">");
            SitePath.Current.Response.Write("<input type='hidden' name='notify_url' value=" + notify_url + ">");
            SitePath.Current.Response.Write("<input type='hidden' name='logistics_type' value=" + logistics_type + ">");
            SitePath.Current.Response.Write("<input type='hidden' name='logistics_fee' value=" + logistics_fee + ">");
            SitePath.Current.Response.Write("<input type='hidden' name='logistics_payment' value=" + logistics_payment + ">");
            // payment_type is posted as a fixed value but is not among the arguments passed to
            // CreatUrl above.
            SitePath.Current.Response.Write("<input type='hidden' name='payment_type' value=1>");
            SitePath.Current.Response.Write("<input type='hidden' name='quantity' value=" + quantity + ">");
            SitePath.Current.Response.Write("<input type='hidden' name='sign' value=" + sign + ">");
            SitePath.Current.Response.Write("</form>");
            // The script submits the form as soon as the page loads, with no click from the buyer.
            // It finds the form through the name alipaysubmit set above.
            SitePath.Current.Response.Write("<script>");
            SitePath.Current.Response.Write("document.alipaysubmit.submit()");
            SitePath.Current.Response.Write("</script>");

        }
    }
}
