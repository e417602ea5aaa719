using System;
using System.IO;
using System.Net;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// The older member centre, cart, checkout and online-pay return, run on the set-up test site as a
    /// visitor runs them (the member's cookie stands in for a login, whose captcha a test cannot read).
    /// </summary>
    [Collection("Shop")]
    public class OldMemberTests
    {
        readonly FreshSite site;

        public OldMemberTests(ShopFixture f)
        {
            site = f.Site;
            site.Cookies = new CookieContainer();
        }

        static string NewName(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        object Sql(string sql, params object[] values)
        {
            return FreshSite.Sql(Path.Combine(site.Root, "data/TalleLor.mdb"), sql, values);
        }

        /// <summary>A member in the site's database, logged in through the member cookie that the login page writes.</summary>
        int LogIn(string email)
        {
            // as the register page stores a member: the group's setting goes with it
            int id = Convert.ToInt32(Sql("insert into CYVORIA_User (Email, [PassWord], BEmail, JoinDate, GroupID, AuthSetting) values (@p0, '', '', '2026-01-01 00:00:00', 1, '100,1,10,500')", email));
            LogInAs(id, email);
            return id;
        }

        /// <summary>The member cookie that the login page writes for a member already in the database.</summary>
        void LogInAs(int id, string email)
        {
            Uri root = new Uri(site.Get("/Login.aspx").Uri, "/");
            site.Cookies.Add(root, new Cookie("UserInfo", "UserID=" + id + "&Email=" + WebUtility.UrlEncode(email) + "&BEmail="));
        }

        int AddGoods(string name, decimal price)
        {
            return Convert.ToInt32(Sql("insert into CYVORIA_Goods (GoodsName, GoodsNumber, GoodsUnit, MarketPrice, MemberPrice, GoodsCount, GoodsWeight, GoodsState, JoinDate, GoodsTopTime, LastEditDate, LastUpdateDate)"
                + " values (@p0, @p0, 'pc', @p1, @p2, 100, 1, 1, '2026-01-01 00:00:00', '2026-01-01 00:00:00', '2026-01-01 00:00:00', '2026-01-01 00:00:00')", name, price + 2, price));
        }

        /// <summary>Fills the cart with two goods and goes through consignee, send method and payment to the order-info step.</summary>
        SitePage CheckOut(string sendMethod, string payMentID)
        {
            int pen = AddGoods(NewName("pen-"), 10m);
            int ink = AddGoods(NewName("ink-"), 20m);
            site.Get("/CalveLiaShopCart.aspx?GoodsID=" + pen);
            site.Get("/CalveLiaShopCart.aspx?GoodsID=" + ink);
            SitePage next = site.Submit(site.Get("/CalveLiaShopCart.aspx"), "ShopCartStep");
            SitePage payment = site.Get(next.Headers["Location"]);
            int sendID = Convert.ToInt32(Sql("select SendMethodID from CYVORIA_SendMethod where SendMethodName = @p0", sendMethod));
            SitePage saved = site.Submit(payment, "SavePayMent", "ctl00$CName", "Zhang San", "CAddress", "Road 1", "CZipCode", "100000",
                "SendMethodID", sendID.ToString(), "PayMentID", payMentID);
            Assert.Equal("/CalveLiaShopCart.aspx?step=SetDetails", saved.Headers["Location"]);
            return site.Get(saved.Headers["Location"]);
        }

        string AddSendMethod()
        {
            string name = NewName("post-");
            Sql("insert into CYVORIA_SendMethod (SendMethodName, SendMethodMoney, SendMethodArea, IsDefault, IsDisabled) values (@p0, 8, 'all', 1, 1)", name);
            return name;
        }

        [Fact]
        public void RegisterRefusesAWrongCaptcha()
        {
            string email = NewName("reg-") + "@x.com";
            SitePage form = site.Get("/Register.aspx");

            SitePage refused = site.Submit(form, "Submit", "ctl00$Email", email, "ctl00$Password", "pw", "PasswordAgain", "pw", "ValidateCode", "x");

            Assert.Equal(HttpStatusCode.OK, refused.Status);
            Assert.Contains("验证码无效", refused.Body);
            Assert.Equal(0L, Sql("select count(*) from CYVORIA_User where Email = @p0", email));
        }

        [Fact]
        public void GetPasswordSetsANewPasswordAndQueuesItsMail()
        {
            string email = NewName("forgot-") + "@x.com";
            Sql("insert into CYVORIA_User (Email, [PassWord], BEmail, JoinDate, GroupID) values (@p0, 'old', '', '2026-01-01 00:00:00', 1)", email);

            SitePage unknown = site.Submit(site.Get("/GetPassword.aspx"), "Submit", "Email", "nobody-" + email);
            Assert.Contains("E-MAIL地址不存在", unknown.Body);

            site.Submit(site.Get("/GetPassword.aspx"), "Submit", "Email", email);
            Assert.NotEqual("old", Sql("select [PassWord] from CYVORIA_User where Email = @p0", email));
            Assert.Equal(1L, Sql("select count(*) from CYVORIA_MailQueue where ToName = @p0", email));
        }

        [Fact]
        public void MemberCentreNeedsALoginAndListsTheMembersOrders()
        {
            SitePage anonymous = site.Get("/MemberShip.aspx?c=1");
            Assert.Equal(HttpStatusCode.Found, anonymous.Status);
            Assert.Contains("/Login.aspx?Url=%2fMemberShip.aspx%3fc%3d1", anonymous.Headers["Location"]);

            int user = LogIn(NewName("orders-") + "@x.com");
            string number = NewName("");
            Sql("insert into CYVORIA_OrderForm (OrderFormNum, UserID, GoodsMoney, State, SendMethodName, PayMentName, CName, JoinDate, OrderKey) values (@p0, @p1, 12, 1, 'post', 'bank', 'Li', '2026-01-01 00:00:00', '')", number, user);

            SitePage orders = site.Get("/MemberShip.aspx?c=1");
            Assert.Contains(number, orders.Body);
            Assert.Contains("未确定", orders.Body);
        }

        [Fact]
        public void GoodsPutIntoTheCartAreListedInTheOlderCart()
        {
            string name = NewName("cart-");
            int goods = AddGoods(name, 10m);

            SitePage added = site.Get("/CalveLiaShopCart.aspx?GoodsID=" + goods);

            Assert.Equal("/CalveLiaShopCart.aspx", added.Headers["Location"]);
            Assert.Contains(name, site.Get(added.Headers["Location"]).Body);

            // goods put in with an attribute leaves the cart by its own delete button
            string pen = NewName("pen-");
            site.Get("/CalveLiaShopCart.aspx?GoodsID=" + AddGoods(pen, 5m) + "&Extend1=" + WebUtility.UrlEncode("红色"));
            SitePage cart = site.Get("/CalveLiaShopCart.aspx");
            string del = System.Text.RegularExpressions.Regex.Match(cart.Body.Substring(cart.Body.IndexOf(pen)), "name=\"([^\"]*\\$Del)\"").Groups[1].Value;
            site.Submit(cart, del);
            string after = site.Get("/CalveLiaShopCart.aspx").Body;
            Assert.DoesNotContain(pen, after);
            Assert.Contains(name, after);
        }

        // MemberShip.aspx?c=14 shows a message of the member's inbox (os=0) or sent box (os=1), marks a
        // received one read, and deletes it; another member's message is neither shown, answered (c=13) nor touched.
        [Fact]
        public void AMemberReadsAndDeletesOnlyTheirOwnSiteMessages()
        {
            string email = NewName("inbox-") + "@x.com";
            int owner = LogIn(email);
            string subject = NewName("subject-");
            int message = Convert.ToInt32(Sql("insert into CYVORIA_SiteMessage (ParentID, SenderUserID, RecipientUserID, Subject, Content, JoinTime) values (0, -1, @p0, @p1, 'hello', '2026-12-01 00:00:00')", owner, subject));
            string url = "/MemberShip.aspx?c=14&os=0&messageID=" + message;

            site.Cookies = new CookieContainer();
            LogIn(NewName("other-") + "@x.com");
            SitePage foreign = site.Get(url);
            Assert.DoesNotContain(subject, foreign.Body);
            Assert.DoesNotContain(subject, site.Get("/MemberShip.aspx?c=13&messageID=" + message).Body);
            site.Submit(foreign, "Del");
            Assert.Equal(0L, Convert.ToInt64(Sql("select count(*) from CYVORIA_SiteMessage where MessageID = @p0 and (IsRead or IsRecipientDelete)", message)));

            site.Cookies = new CookieContainer();
            LogInAs(owner, email);
            SitePage own = site.Get(url);
            Assert.Contains(subject, own.Body);
            Assert.True(Convert.ToBoolean(Sql("select IsRead from CYVORIA_SiteMessage where MessageID = @p0", message)));
            site.Submit(own, "Del");
            Assert.True(Convert.ToBoolean(Sql("select IsRecipientDelete from CYVORIA_SiteMessage where MessageID = @p0", message)));
        }

        [Fact]
        public void CheckoutStoresTheOrderWithItsGoods()
        {
            int user = LogIn(NewName("buyer-") + "@x.com");
            string sendMethod = AddSendMethod();
            string payment = NewName("bank-");
            int paymentID = Convert.ToInt32(Sql("insert into CYVORIA_Payment (PayMentName, PayMentDetail, IsDefault, IsDisabled) values (@p0, '', 1, 1)", payment));

            SitePage info = CheckOut(sendMethod, paymentID.ToString());
            Assert.Contains("Zhang San", info.Body);
            SitePage placed = site.Submit(info, "Save");
            SitePage complete = site.Get(placed.Headers["Location"]);

            string number = (string)Sql("select OrderFormNum from CYVORIA_OrderForm where UserID = @p0", user);
            Assert.Contains(number, complete.Body);
            Assert.Contains("38.00", complete.Body);
            Assert.Equal(2L, Sql("select count(*) from CYVORIA_OrderFormDetail where OrderFormNum = @p0", number));
            Assert.Equal(30.0, Convert.ToDouble(Sql("select GoodsMoney from CYVORIA_OrderForm where OrderFormNum = @p0", number)));
        }

        [Fact]
        public void OnlinePayGoesToTheGatewaySettingAndItsAnswerLeavesTheOrderUnpaid()
        {
            int user = LogIn(NewName("payer-") + "@x.com");
            Sql("update CYVORIA_OnlinePay set IsDefault = 1 where OnlinePayID = 1");
            SitePage placed = site.Submit(CheckOut(AddSendMethod(), "-1"), "Save");
            SitePage complete = site.Get(placed.Headers["Location"]);
            string number = (string)Sql("select OrderFormNum from CYVORIA_OrderForm where UserID = @p0", user);

            SitePage request = site.Submit(complete, "OnlinePay");
            Assert.Contains("action='http://127.0.0.1:8082/", request.Body);
            Assert.Contains("value='" + number + "'", request.Body);
            // the signed text carries the amount as posted
            Func<string, string> field = name => System.Text.RegularExpressions.Regex.Match(request.Body, "name='" + name + "' value='([^']*)'").Groups[1].Value;
            Assert.Equal(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile("merchant_id=" + field("merchant_id") + "&orderid=" + number + "&amount=" + field("amount")
                + "&merchant_url=" + field("merchant_url") + "&key=" + Sql("select OnlineKey from CYVORIA_OnlinePay where OnlinePayID = 1"), "md5"), field("mac"));

            SitePage answer = site.Get("/OnlineReceive.aspx?orderid=" + number + "&amount=38.00&succeed=N&mac=unpaid");
            Assert.Contains("支付失败", answer.Body);
            // paid would be IsSuccess 2, state 3
            Assert.Equal(1, Convert.ToInt32(Sql("select IsSuccess from CYVORIA_OrderForm where OrderFormNum = @p0", number)));
            Assert.Equal(1, Convert.ToInt32(Sql("select State from CYVORIA_OrderForm where OrderFormNum = @p0", number)));
        }
    }
}
