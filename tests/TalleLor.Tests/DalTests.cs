using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using TalleLor.DAL;
using TalleLor.DBUtility;
using TalleLor.Model;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// The newer generation's DAL on a fresh SQLite database made from the shipped schema
    /// (System.Data.SQLite over Debian's libsqlite3 through the dllmap in bin).
    /// </summary>
    public class DalTests
    {
        public DalTests()
        {
            ShopSite.Ensure();
        }

        static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        static int Category(int parentId, string path)
        {
            SqliteHelper.ExecuteNonQuery("insert into Js_Category(ParentId,Name,Path,IsShow) values (@ParentId,'c',@Path,1)",
                new SQLiteParameter("@ParentId", parentId), new SQLiteParameter("@Path", path));
            return Convert.ToInt32(SqliteHelper.ExecuteScalar("select max(CategoryId) from Js_Category"));
        }

        static ProductsInfo NewProduct(string number, int categoryId, bool shelve)
        {
            return new ProductsInfo
            {
                CategoryId = categoryId, Number = number, Name = "Tea " + number, Unit = "box", Weight = 1.5m,
                Shelve = shelve, Latest = true, SalePrice = 12.50m, MarketPrice = 15m, CostPrice = 8m, Stocks = 7,
                StartTime = new DateTime(2026, 1, 1), EndTime = new DateTime(2027, 1, 1), JoinDate = DateTime.Now
            };
        }

        [Fact]
        public void ProductsAreSavedAndFoundBySearchAndUnderTheirParentCategory()
        {
            var products = new Products();
            int top = Category(0, "0,");
            int child = Category(top, "0," + top + ",");
            string number = Unique("P");
            Assert.Equal(1, products.Add(NewProduct(number, child, true)));
            products.Add(NewProduct(number + "x", top, false));

            int count = 0;
            IList<ProductsInfo> found = products.GetList(number, 1, 10, top, 0, ref count);
            Assert.Equal(2, count);
            ProductsInfo p = products.GetModel(found.Single(x => x.Number == number).ProductId);
            Assert.Equal("Tea " + number, p.Name);
            Assert.Equal(12.50m, p.SalePrice);
            Assert.Equal(1.5m, p.Weight);
            Assert.True(p.Shelve);
            Assert.Equal(new DateTime(2027, 1, 1), p.EndTime);
            Assert.True(products.Exists(p.ProductId));

            Assert.Equal(new[] { number }, products.GetListByCategoryId(child, 10).Select(x => x.Number));
            Assert.Equal(2, products.GetListByCategoryId(top, 10).Count);

            products.Update(p.ProductId.ToString(), "Stocks", 3);
            Assert.Equal(3, products.GetModel(p.ProductId).Stocks);
        }

        [Fact]
        public void BrandsAreSavedCountedAndSwitchPlaces()
        {
            var brands = new Brand();
            string name = Unique("B");
            brands.Add(new BrandInfo { Name = name + "1", Sequence = 1000, IsShow = true });
            brands.Add(new BrandInfo { Name = name + "2", Sequence = 1001, IsShow = false });
            List<BrandInfo> mine = brands.GetList().Where(b => b.Name.StartsWith(name)).ToList();
            Assert.Equal(new[] { name + "2", name + "1" }, mine.Select(b => b.Name));
            Assert.False(mine[0].IsShow);

            BrandInfo low = mine[1];
            Assert.True(brands.Exists(low.BrandId));
            Assert.False(brands.Exists(-1));
            brands.Switch(low.BrandId, "Up");
            Assert.Equal(1001, brands.GetModel(low.BrandId).Sequence);
        }

        [Fact]
        public void AnOrderIsSavedWithItsItemsAndListedForItsUser()
        {
            var orders = new Orders();
            string orderId = Unique("O");
            int userId = new Random().Next(100000, 900000);
            var order = new OrdersInfo
            {
                OrderId = orderId, OrderDate = DateTime.Now, ConsigneeName = "Li", Address = "Road 1", Moblie = "139",
                PaymentGateway = "AliPay", ShippingName = "Post", Freight = 10m, Amount = 25m, Total = 35m, UserId = userId,
                Username = "li", OrderState = 1, PaymentStatus = 0
            };
            var lines = new List<ShoppingInfo>
            {
                new ShoppingInfo { Productid = 5, Name = "Tea", Number = "T5", ProductCount = 2, Saleprice = 12.5m, Weight = 1m, Extend = "red" },
                new ShoppingInfo { Productid = 6, Name = "Cup", Number = "C6", ProductCount = 1, Saleprice = 0.5m, Weight = 1m }
            };
            orders.Add(order, lines);

            Assert.True(orders.Exists(orderId));
            OrdersInfo back = orders.GetModel(orderId);
            Assert.Equal(35m, back.Total);
            Assert.Equal("139", back.Moblie);
            IList<OrdersItemInfo> items = new OrdersItem().GetListByOrdersId(orderId);
            Assert.Equal(new[] { 2, 1 }, items.OrderBy(i => i.ProductId).Select(i => i.Quantity));
            Assert.Equal("red", items.Single(i => i.ProductId == 5).Extent);
            Assert.True(new OrdersItem().Exists(items[0].OrderItemId));

            back.PaymentStatus = (int)PaymentStatus.Paymented;
            orders.Update(back);
            int count = 0;
            IList<OrdersInfo> mine = orders.GetListByUserId(userId, 1, 10, ref count);
            Assert.Equal(1, count);
            Assert.Equal(2, mine[0].PaymentStatus);
            orders.GetList(orderId, -1, (int)PaymentStatus.Paymented, 1, 10, ref count);
            Assert.Equal(1, count);
        }

        [Fact]
        public void UsersAndTheirAddressesAreSavedAndUpdated()
        {
            var users = new User();
            string name = Unique("u");
            users.Add(new UserInfo { Name = name, PassWord = "x", GroupId = 1, Email = name + "@localhost", Birthday = "1990-02-03", JoinDate = DateTime.Now, LastLogin = DateTime.Now });
            UserInfo u = users.GetModel(name);
            Assert.True(u.UserId > 0);
            Assert.Equal("1990-02-03", users.GetModel(u.UserId).Birthday);
            u.Integral = 20;
            users.Update(u);
            Assert.Equal(20, users.GetModel(name).Integral);

            var addresses = new UserAddress();
            addresses.Add(new UserAddressInfo { UserId = u.UserId, Name = "Li", Address = "Road 1", Moblie = "139", IsDefault = true });
            UserAddressInfo a = addresses.GetListByUserId(u.UserId).Single();
            Assert.Equal("139", addresses.GetModel(a.AddressId).Moblie);
            Assert.True(a.IsDefault);
        }

        [Fact]
        public void TheAdministratorsLastLoginIsSaved()
        {
            var managers = new Manager();
            ManagerInfo admin = managers.GetModel("admin");
            Assert.True(managers.Exists(admin.Mid));

            admin.LastIp = "127.0.0.1";
            admin.LastLoginDate = new DateTime(2026, 5, 6, 7, 8, 9);
            managers.Update(admin);
            Assert.Equal(new DateTime(2026, 5, 6, 7, 8, 9), managers.GetModel(admin.Mid).LastLoginDate);
        }

        [Fact]
        public void ArticlesAndHelpAreSavedPagedAndStepped()
        {
            var categories = new ArticleCategory();
            int cid = categories.GetList().First().Cid;
            Assert.True(categories.Exists(cid));
            Assert.True(new HelpCategory().Exists(new HelpCategory().GetList().First().Cid));

            var articles = new Article();
            string title = Unique("A");
            articles.Add(new ArticleInfo { Cid = cid, Title = title + "1", Content = "one", JoinDate = DateTime.Now });
            articles.Add(new ArticleInfo { Cid = cid, Title = title + "2", Content = "two", JoinDate = DateTime.Now });
            int count = 0;
            IList<ArticleInfo> page = articles.GetList(title, cid, 10, 0, ref count);
            Assert.Equal(2, count);
            Assert.Equal(new[] { title + "2", title + "1" }, page.Select(a => a.Title));
            Assert.True(articles.Exists(page[1].Aid));
            Assert.Equal(title + "2", articles.GetNext(page[1].Aid, true).Title);

            var help = new Help();
            int hcid = new HelpCategory().GetList().First().Cid;
            string htitle = Unique("H");
            help.Add(new HelpInfo { Cid = hcid, Title = htitle, Content = "how to pay", JoinDate = DateTime.Now });
            HelpInfo h = help.GetList(hcid).Single(x => x.Title == htitle);
            Assert.Equal("how to pay", help.GetModel(h.Hid).Content);
        }

        [Fact]
        public void PaymentMethodsAreListedAndFoundByTheirGateway()
        {
            var payments = new PayMent();
            string gateway = Unique("G");
            payments.Add(new PayMentInfo { Name = "on", Gateway = gateway, Charge = 1.5m, IsEnable = true });
            Assert.Contains(payments.GetList(""), x => x.Gateway == gateway);
            Assert.Equal(1.5m, payments.GetModel(gateway).Charge);
        }

        [Fact]
        public void AVoteIsSavedWithItsItems()
        {
            var votes = new Votes();
            string name = Unique("V");
            votes.Add(new VotesInfo { Name = name, IsShow = 1, Multi = 0, StartTime = DateTime.Now, EndTime = DateTime.Now.AddDays(7), JoinDate = DateTime.Now });
            int vid = votes.Max();
            Assert.Equal(name, votes.GetModel(vid).Name);
            Assert.Contains(votes.GetList(""), v => v.Vid == vid);

            var items = new VoteItems();
            items.Add(new VoteItemsInfo { vId = vid, iName = "yes", ItemCount = 3 });
            items.Add(new VoteItemsInfo { vId = vid, iName = "no", ItemCount = 1 });
            Assert.Equal(4, items.GetList(vid).Sum(i => i.ItemCount));
            items.DeleteByParentId(vid);
            Assert.Empty(items.GetList(vid));
        }

        [Fact]
        public void EmailTemplatesAreFoundBySignAndUpdated()
        {
            var templates = new EmailTemplate();
            string sign = Unique("E");
            templates.Add(new EmailTemplateInfo { EmailSign = sign, Name = "Order", Title = "Your order", EmailContent = "Thanks", IsHtml = false, IsOn = true });
            EmailTemplateInfo t = templates.GetModel(sign);
            Assert.True(t.IsOn);
            t.EmailContent = "Thanks again";
            t.IsHtml = true;
            templates.Update(t);
            EmailTemplateInfo back = templates.GetModel(t.ID);
            Assert.Equal("Thanks again", back.EmailContent);
            Assert.True(back.IsHtml);
        }
    }
}
