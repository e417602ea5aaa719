using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using TalleLor.BLL;
using TalleLor.Model;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// The newer storefront (Themes/Default) run from the site as a browser would, each test with its
    /// own rows in the site's newer database and a fresh browser.
    /// </summary>
    [Collection("Shop")]
    public class NewStorefrontTests
    {
        readonly FreshSite site;

        public NewStorefrontTests(ShopFixture f)
        {
            site = f.Site;
            site.Cookies = new CookieContainer();
            // the home page shows the products of category 1 (its WebSkin's showid)
            Sql("insert or ignore into Js_Category (CategoryId,ParentId,Name,Keywords,Description,Path,RootId,Depth,Sequence,IsShow,Recommend,Hot,New) values (1,0,'First','','','0,',0,0,1,1,0,0,0)");
        }

        object Sql(string sql, params object[] args)
        {
            return FreshSite.Sql(Path.Combine(site.Root, "App_Data/TalleLor.db"), sql, args);
        }

        int Category(string name)
        {
            return Convert.ToInt32(Sql("insert into Js_Category (ParentId,Name,Keywords,Description,Path,RootId,Depth,Sequence,IsShow,Recommend,Hot,New) values (0,@p0,'','','0,',0,0,9,1,0,0,0)", name));
        }

        int Product(int cid, string name, decimal price)
        {
            return Convert.ToInt32(Sql("insert into Js_Products (CategoryId,BrandId,Supplier,Number,Name,SmallImg,BigImg,ShortIntroduce,Introduce,Unit,Weight,Point,ProductType,ReleaseType,Keywords,Description,Lowest,Highest,Recommend,Latest,SpecialOffer,Hotsale,Shelve,Discount,CostPrice,MarketPrice,SalePrice,Stocks,StartTime,EndTime,Views,Grade,JoinDate) " +
                "values (@p0,0,0,@p1,@p1,'','','short','<p>about ' || @p1 || '</p>','box',1,0,0,0,'','',1,10,0,1,0,0,1,0,1,@p2,@p2,9,'2026-01-01','2027-01-01',0,0,'2026-12-01')", cid, name, price));
        }

        string Register()
        {
            string email = BllTests.Unique("u") + "@example.com";
            SitePage done = site.Submit(site.Get("/reg.aspx?returnurl=/ShopCart.aspx"), "RegUser", "UserName", email, "PassWord", "pw123", "ConfirmPassWord", "pw123");
            Assert.Contains("注册成功", done.Body);
            return email;
        }

        static string Location(SitePage page)
        {
            return page.Headers["Location"] == null ? "" : new Uri(new Uri("http://site/"), page.Headers["Location"]).PathAndQuery;
        }

        [Fact]
        public void TheHomePageListsAProductOfTheCategoriesItShows()
        {
            string name = BllTests.Unique("Home");
            int pid = Product(1, name, 7m);
            SitePage home = site.Get("/Themes/Default/Index.aspx");
            Assert.Equal(HttpStatusCode.OK, home.Status);
            Assert.Contains("<a href=\"/Product." + pid + ".aspx\">" + name + "</a>", home.Body);
        }

        [Fact]
        public void ACategoryPageListsItsProductsTenAPage()
        {
            int cid = Category(BllTests.Unique("Cat"));
            int first = Product(cid, BllTests.Unique("Oldest"), 1m);
            for (int i = 0; i < 10; i++)
                Product(cid, BllTests.Unique("Cup"), 2m);
            SitePage one = site.Get("/category-" + cid + "-1.aspx"), two = site.Get("/category-" + cid + "-2.aspx");
            Assert.Equal(10, Regex.Matches(one.Body, "<li><a href=\"/Product\\.").Count);
            Assert.DoesNotContain("/Product." + first + ".aspx", one.Body);
            Assert.Contains("category-" + cid + "-2.aspx", one.Body);
            Assert.Equal(1, Regex.Matches(two.Body, "<li><a href=\"/Product\\.").Count);
            Assert.Contains("/Product." + first + ".aspx", two.Body);
        }

        [Fact]
        public void AProductPageShowsItAsRecentlyViewedAndRefusesACommentWithAWrongCode()
        {
            string name = BllTests.Unique("Pot");
            int pid = Product(Category(BllTests.Unique("Cat")), name, 30m);
            Assert.Equal(HttpStatusCode.OK, site.Get("/ValiDateCode.aspx").Status);
            SitePage page = site.Get("/Product." + pid + ".aspx");
            Assert.Contains("<h1>" + name + "</h1>", page.Body);
            Assert.Contains("<li><a href=\"/Product." + pid + ".aspx\">" + name + "</a></li>", page.Body);

            SitePage refused = site.Submit(page, "AddComment", "Email", "buyer@example.com", "Code", "abcd", "Content", "nice pot");
            Assert.Contains("验证码错误", refused.Body);
            Assert.Equal(0L, (long)Sql("select count(*) from Js_Comment where ProductId=@p0", pid));
            // a stored comment whose e-mail has no @ is listed
            Sql("insert into Js_Comment (ProductId,UserId,Email,Content,Reply,IsShow,IsIndex,JoinDate) values (@p0,0,'noat','fine pot','',1,1,'2026-12-01')", pid);
            Assert.Contains("fine pot", site.Get("/Product." + pid + ".aspx").Body);
        }

        /// <summary>The product page's comment form, run in the test process with the code the captcha page kept in the session.</summary>
        [Fact]
        public void TheCodeTheCaptchaKeptLetsTheCommentIn()
        {
            AccessShop.Ensure();
            int pid = BllTests.NewProduct(30m, 1m);
            BllTests.Visit("http://127.0.0.1/Product." + pid + ".aspx");
            object code = Screen.Call(Screen.With(new TalleLor.Components.WebBase.ValidateCodeBase()), "GenerateCheckCode");
            Screen.Call(Screen.With(new TalleLor.Web.Themes.Default.Product(), "pid", pid, "Code", new TextBox { Text = (string)code },
                "Email", new TextBox { Text = "buyer@example.com" }, "Content", new TextBox { Text = "nice pot" }), "AddComment_Click", null, EventArgs.Empty);
            Assert.Contains(new Comment().GetListByProduct(pid), c => c.Content == "nice pot" && c.Email == "buyer@example.com");
        }

        [Fact]
        public void SearchFindsByKeyAndShowsAnEmptyListForNoMatch()
        {
            string name = BllTests.Unique("Kettle");
            int pid = Product(Category(BllTests.Unique("Cat")), name, 4m);
            Assert.Contains("/Product." + pid + ".aspx", site.Get("/search.aspx?key=" + name + "&cid=0").Body);
            SitePage none = site.Get("/search.aspx?key=" + BllTests.Unique("none"));
            Assert.Equal(HttpStatusCode.OK, none.Status);
            Assert.DoesNotContain("<li>", none.Body);
        }

        [Fact]
        public void RegisterLogOutAndLogInBackToTheReturnUrlWhileAWrongPasswordIsRefused()
        {
            SitePage away = site.Get("/UserCenter/OrderList.aspx");
            Assert.Equal("/reg.aspx?returnurl=%2fUserCenter%2fOrderList.aspx", Location(away));
            string email = Register();
            Assert.Contains(email, site.Get("/UserCenter/OrderList.aspx").Body);
            SitePage home = site.Get("/Themes/Default/Index.aspx");
            Assert.Equal("/", Location(site.Submit(home, "LoginOut")));
            Assert.StartsWith("/reg.aspx", Location(site.Get("/UserCenter/OrderList.aspx")));

            SitePage reg = site.Get("/reg.aspx?returnurl=/UserCenter/OrderList.aspx");
            Assert.Contains("密码错误", site.Submit(reg, "Login", "LUserName", email, "LPassWord", "wrong").Body);
            Assert.Equal("/UserCenter/OrderList.aspx", Location(site.Submit(reg, "Login", "LUserName", email, "LPassWord", "pw123")));

            // a return address with a query of its own comes back whole
            site.Submit(site.Get("/Themes/Default/Index.aspx"), "LoginOut");
            reg = site.Get(Location(site.Get("/UserCenter/OrderList.aspx?page=1&x=1")));
            Assert.Equal("/UserCenter/OrderList.aspx?page=1&x=1", Location(site.Submit(reg, "Login", "LUserName", email, "LPassWord", "pw123")));
        }

        [Fact]
        public void TheCartAddsChangesAndDeletesLinesWithTheirTotal()
        {
            int cid = Category(BllTests.Unique("Cat"));
            int tea = Product(cid, BllTests.Unique("Tea"), 12.5m), cup = Product(cid, BllTests.Unique("Cup"), 6m);
            Assert.Contains("Shopcart.aspx", Location(site.Get("/ShopCart.aspx?pid=" + tea + "&num=2&extend=")));
            site.Get("/ShopCart.aspx?pid=" + cup + "&num=1&extend=");
            SitePage cart = site.Get("/ShopCart.aspx");
            Assert.Contains("¥31.0", cart.Body);
            site.Submit(cart, "ctl00$Modify", "ctl00$ProductCount", "3");
            cart = site.Get("/ShopCart.aspx");
            Assert.Contains("¥43.5", cart.Body);
            site.Submit(cart, "ctl01$Del");
            cart = site.Get("/ShopCart.aspx");
            Assert.DoesNotContain("/Product." + cup + ".aspx", cart.Body);
            Assert.Contains("¥37.5", cart.Body);
        }

        /// <summary>Cart to order: address (an empty consignee name goes back), confirm, order with its items.</summary>
        string Order(int pid, int count)
        {
            int ship = Convert.ToInt32(Sql("insert into Js_Shipping (Name,Weight,AddWeight,Price,AddPrice,Description,Sequence,IsDefault,IsEnable) values (@p0,10,1,8,1,'',1,0,1)", BllTests.Unique("Ship")));
            int pay = Convert.ToInt32(Sql("insert into Js_PayMent (Name,Email,Account,Keys,Description,Gateway,Sequence,Charge,IsPercent,IsDefault,IsEnable) values (@p0,'seller@example.com','acc','key','','AliPay',1,0,0,0,1)", BllTests.Unique("Ali")));
            site.Get("/ShopCart.aspx?pid=" + pid + "&num=" + count);
            SitePage address = site.Get("/ShopAddress.aspx");
            site.Submit(address, "Save", "Name", "", "Address", "1 Tea Road", "PostCode", "100000", "ShippingId", ship.ToString(), "PayMentId", pay.ToString());
            Assert.Contains("ShopAddress.aspx", Location(site.Get("/ShopConfirm.aspx")));
            site.Submit(address, "Save", "Name", "Ann", "Address", "1 Tea Road", "PostCode", "100000", "Email", "ann@example.com", "ShippingId", ship.ToString(), "PayMentId", pay.ToString());
            SitePage confirm = site.Get("/ShopConfirm.aspx");
            Assert.Contains("Ann", confirm.Body);
            string done = Location(site.Submit(confirm, "Save"));
            Assert.Contains("ShopSucceed.aspx?oid=", done);
            return Regex.Match(done, "oid=(\\d+)").Groups[1].Value;
        }

        [Fact]
        public void CheckoutLeavesTheOrderWithItsItemsAndAnEmptyCart()
        {
            string email = Register();
            int pid = Product(Category(BllTests.Unique("Cat")), BllTests.Unique("Tea"), 12.5m);
            string oid = Order(pid, 2);
            Assert.Equal("Ann|" + email + "|33|25|8", (string)Sql("select ConsigneeName||'|'||Username||'|'||Total||'|'||Amount||'|'||Freight from Js_Orders where OrderId=@p0", oid));
            Assert.Equal(2L, (long)Sql("select Quantity from Js_OrdersItem where OrderId=@p0 and ProductId=@p1", oid, pid));
            Assert.Contains("共 0 件", site.Get("/ShopCart.aspx").Body);
            Assert.Contains(oid, site.Get("/ShopSucceed.aspx?oid=" + oid + "&orderMoney=33").Body);
        }

        [Fact]
        public void PaySendsTheOrderToTheGatewayAndTheReturnPageShowsTheOrderTotal()
        {
            Register();
            string oid = Order(Product(Category(BllTests.Unique("Cat")), BllTests.Unique("Tea"), 12.5m), 2);
            SitePage sent = site.Submit(site.Get("/ShopSucceed.aspx?oid=" + oid + "&orderMoney=33"), "Pay");
            Assert.Contains("action='http://127.0.0.1:8082/gateway.do?", sent.Body);
            Assert.Contains("name='out_trade_no' value=" + oid + ">", sent.Body);
            Assert.Contains("name='out_trade_no' value=" + oid + ">", site.Get("/Pay.aspx?oid=" + oid).Body);

            Assert.StartsWith("fail", site.Get("/PayRecive.aspx?out_trade_no=" + oid + "&price=25&notify_id=1&sign=x").Body);
            Assert.Equal(0L, (long)Sql("select PaymentStatus from Js_Orders where OrderId=@p0", oid));
            Assert.Contains("¥33", site.Get("/PayRecive.aspx?oid=" + oid + "&totalmoney=25").Body);
        }

        [Fact]
        public void ArticlesHelpAndNoticesShowTheirPages()
        {
            int cid = Convert.ToInt32(Sql("insert into Js_ArticleCategory (Name,keywords,description,Sequence,Icon,Location,JoinDate) values (@p0,'','',1,'',1,'2026-12-01')", BllTests.Unique("News")));
            string title = BllTests.Unique("Art");
            int one = Convert.ToInt32(Sql("insert into Js_Article (Cid,Title,KeyWords,Description,Sequence,Location,JoinDate,Content) values (@p0,@p1,'','',1,1,'2026-12-01','<p>body one</p>')", cid, title));
            int two = Convert.ToInt32(Sql("insert into Js_Article (Cid,Title,KeyWords,Description,Sequence,Location,JoinDate,Content) values (@p0,'Next one','','',1,1,'2026-12-02','<p>body two</p>')", cid));
            Assert.Contains(title, site.Get("/Articles." + cid + ".1.aspx").Body);
            SitePage article = site.Get("/Article." + one + ".aspx");
            Assert.Contains("<p>body one</p>", article.Body);
            Assert.Contains("/Article." + two + ".aspx", article.Body);

            int hid = Convert.ToInt32(Sql("insert into Js_Help (Cid,Title,KeyWords,Description,Sequence,Location,JoinDate,Content) values (1,'How to pay','','',1,1,'2026-12-01','<p>pay help</p>')"));
            Assert.Contains("<p>pay help</p>", site.Get("/Help." + hid + ".aspx").Body);
            int nid = Convert.ToInt32(Sql("insert into Js_Notice (Title,Content,Sequence) values (@p0,'<p>notice body</p>',1)", BllTests.Unique("Notice")));
            Assert.Contains("<p>notice body</p>", site.Get("/Notice.aspx?nid=" + nid).Body);
            Assert.Equal(HttpStatusCode.OK, site.Get("/Notice.aspx?nid=" + (nid + 1000)).Status);
        }

        [Fact]
        public void TheUserCentreListsCancelsAndDetailsOrdersAndKeepsAddressesProfileAndPassword()
        {
            Register();
            int pid = Product(Category(BllTests.Unique("Cat")), BllTests.Unique("Tea"), 12.5m);
            string oid = Order(pid, 1);
            SitePage orders = site.Get("/UserCenter/OrderList.aspx");
            Assert.Contains(oid, orders.Body);
            Assert.Contains("Product." + pid + ".aspx\">", site.Get("/UserCenter/UserOrdersInfo.aspx?oid=" + oid).Body);
            site.Submit(orders, "ctl00$Cancle");
            Assert.Equal(3L, (long)Sql("select OrderState from Js_Orders where OrderId=@p0", oid));

            SitePage book = site.Get("/UserCenter/UserAddress.aspx");
            site.Submit(book, "Save", "Name", "Bob", "Address", "2 Cup Lane", "PostCode", "200000");
            book = site.Get("/UserCenter/UserAddress.aspx");
            Assert.Contains("2 Cup Lane", book.Body);
            site.Submit(book, "ctl00$Del");
            Assert.DoesNotContain("2 Cup Lane", site.Get("/UserCenter/UserAddress.aspx").Body);

            SitePage profile = site.Get("/UserCenter/UserInfoEdit.aspx");
            site.Submit(profile, "Save", "RealName", "Bob Lee");
            Assert.Contains("Bob Lee", site.Get("/UserCenter/UserInfoEdit.aspx").Body);

            SitePage pwd = site.Get("/UserCenter/UserChangePwd.aspx");
            Assert.Contains("旧密码输入错误", site.Submit(pwd, "Save", "OldPws", "bad", "NewPws", "n1", "ConfirmPws", "n1").Body);
            Assert.Contains("密码修改成功", site.Submit(pwd, "Save", "OldPws", "pw123", "NewPws", "n1", "ConfirmPws", "n1").Body);

            // another customer is shown none of this order
            site.Cookies = new CookieContainer();
            Register();
            string other = site.Get("/UserCenter/UserOrdersInfo.aspx?oid=" + oid).Body;
            Assert.DoesNotContain("Product." + pid + ".aspx", other);
            Assert.DoesNotContain("1 Tea Road", other);
        }

        /// <summary>A shop set closed (Configs.aspx: ShopOn, Cause) on a site of its own, since the settings stay cached.</summary>
        [Fact]
        public void AClosedShopShowsItsReasonOnTheHomePageAndTheAdminLoginStillOpens()
        {
            using (FreshSite closed = new FreshSite())
            {
                string config = Path.Combine(closed.Root, "config/Shop.Config");
                File.WriteAllText(config, File.ReadAllText(config).Replace("<ShopOn>true", "<ShopOn>false").Replace("<Cause>", "<Cause>盘点中"));
                closed.SetUp();
                Assert.Equal("<h1 align='center'>盘点中</h1>", closed.Get("/Themes/Default/Index.aspx").Body);
                Assert.Contains("name=\"UserName\"", closed.Get("/Admin/login.aspx").Body);
            }
        }
    }
}
