using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using TalleLor.Model;
using TalleLor.Pay;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// TalleLor.Pay: the requests sent to the payment gateways and the check of their replies. The
    /// shipped config/pay.config is used with its gateway address pointed at the test's own gateway
    /// on 127.0.0.1 (the only thing that ever confirms a payment here).
    /// </summary>
    public class PayTests : IDisposable
    {
        readonly HttpListener gateway = new HttpListener();
        readonly List<string> asked = new List<string>();
        readonly string gatewayUrl;

        public PayTests()
        {
            string root = ShopSite.Ensure();
            gatewayUrl = "http://127.0.0.1:" + FreshSite.FreePort() + "/";
            string config = File.ReadAllText(Path.Combine(ShopSite.WebRoot, "config/pay.config"));
            File.WriteAllText(Path.Combine(root, "config/pay.config"), config.Replace("http://127.0.0.1:8082/", gatewayUrl));

            gateway.Prefixes.Add(gatewayUrl);
            gateway.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext c = gateway.GetContext();
                        lock (asked) asked.Add(c.Request.Url.Query);
                        byte[] body = Encoding.ASCII.GetBytes("true");   // AliPay's notify_verify: the payment is real
                        c.Response.OutputStream.Write(body, 0, body.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            gateway.Close();
        }

        static OrdersInfo NewOrder(string gatewayName)
        {
            var payments = new TalleLor.DAL.PayMent();
            if (payments.GetModel(gatewayName).PayMentid == 0)
                payments.Add(new PayMentInfo { Name = gatewayName, Gateway = gatewayName, Email = "seller@localhost", Account = "1234567890", Keys = "k3y" + gatewayName, IsEnable = true });
            string id = BllTests.Unique("O");
            new TalleLor.DAL.Orders().Add(new OrdersInfo { OrderId = id, OrderDate = DateTime.Now, PaymentGateway = gatewayName, Amount = 25.5m, Freight = 10m, Total = 35.5m }, new List<ShoppingInfo>());
            return new TalleLor.DAL.Orders().GetModel(id);
        }

        static void Run(Action pay)
        {
            try
            {
                pay();
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();   // Response.Redirect ends the request
            }
        }

        [Fact]
        public void AnAliPayRequestCarriesTheAmountAndASignatureThatTheReturnPageVerifies()
        {
            OrdersInfo order = NewOrder("AliPay");
            var page = new StringWriter();
            BllTests.Visit("http://127.0.0.1:8080/ShopSucceed.aspx", "", page);
            PayConfig.Pay(order);

            string form = page.ToString();
            Assert.StartsWith(gatewayUrl, Regex.Match(form, "action='([^']*)'").Groups[1].Value);
            Dictionary<string, string> fields = Regex.Matches(form, "name='([^']+)' value=([^>]*)>").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            Assert.Equal(order.OrderId, fields["out_trade_no"]);
            Assert.Equal(order.Amount.ToString(), fields["price"]);
            Assert.Equal(order.Freight.ToString(), fields["logistics_fee"]);
            Assert.Equal("http://127.0.0.1:8080/PayRecive.aspx", fields["return_url"]);
            fields["_input_charset"] = "utf-8";

            // the gateway returns the signed fields to the return page; a changed price fails the check
            Func<string, HttpContext> back = price => BllTests.Visit("http://127.0.0.1:8080/PayRecive.aspx",
                string.Join("&", fields.Select(f => f.Key + "=" + HttpUtility.UrlEncode(f.Key == "price" ? price : f.Value))), page = new StringWriter());
            back("0.01");
            Run(() => PayConfig.Receive(new TalleLor.DAL.Orders().GetModel(order.OrderId)));
            Assert.Equal("fail", page.ToString());
            Assert.Equal(0, new TalleLor.DAL.Orders().GetModel(order.OrderId).PaymentStatus);

            HttpContext returned = back(fields["price"]);
            Run(() => PayConfig.Receive(new TalleLor.DAL.Orders().GetModel(order.OrderId)));
            OrdersInfo paid = new TalleLor.DAL.Orders().GetModel(order.OrderId);
            Assert.Equal(1, paid.PaymentStatus);
            Assert.Equal(2, paid.OrderState);
            Assert.Contains("PayRecive.aspx?oid=" + order.OrderId, returned.Response.RedirectLocation);
            lock (asked) Assert.Contains(asked, q => q.Contains("service=notify_verify") && q.Contains("partner=1234567890"));
        }

        [Fact]
        public void ATenPayRequestCarriesTheTotalInFenAndASignatureOfItsFields()
        {
            OrdersInfo order = NewOrder("TenPay");
            HttpContext context = BllTests.Visit("http://127.0.0.1:8080/ShopSucceed.aspx");
            Run(() => PayConfig.Pay(order));

            string location = context.Response.RedirectLocation;
            Assert.StartsWith(gatewayUrl, location);
            NameValueCollection q = HttpUtility.ParseQueryString(new Uri(location).Query);
            Assert.Equal("3550", q["total_fee"]);   // goods and freight
            Assert.Equal(order.OrderId, q["sp_billno"]);
            string signed = "cmdno=" + q["cmdno"] + "&date=" + q["date"] + "&bargainor_id=" + q["bargainor_id"] + "&transaction_id=" + q["transaction_id"]
                + "&sp_billno=" + q["sp_billno"] + "&total_fee=" + q["total_fee"] + "&fee_type=" + q["fee_type"] + "&return_url=" + q["return_url"]
                + "&attach=" + q["attach"] + "&spbill_create_ip=" + q["spbill_create_ip"] + "&key=k3yTenPay";
            using (var md5 = System.Security.Cryptography.MD5.Create())
                Assert.Equal(BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(signed))).Replace("-", ""), q["sign"]);
        }
    }
}
