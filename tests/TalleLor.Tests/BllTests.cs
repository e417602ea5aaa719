using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using TalleLor.BLL;
using TalleLor.Model;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// The newer generation's business layer (TalleLor.BLL) on the temporary shop of ShopSite, with
    /// a visitor of its own: HttpContext.Current with a fresh in-process session per visitor.
    /// </summary>
    public class BllTests
    {
        public BllTests()
        {
            ShopSite.Ensure();
        }

        /// <summary>
        /// A new visitor (new session) on the given page; what the page writes goes to output.
        /// </summary>
        internal static HttpContext Visit(string url = "http://127.0.0.1:8080/ShopCart.aspx", string query = "", TextWriter output = null)
        {
            var context = new HttpContext(new HttpRequest("", url, query), new HttpResponse(output ?? new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(
                Guid.NewGuid().ToString("N"), new SessionStateItemCollection(), new HttpStaticObjectsCollection(),
                20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            return context;
        }

        internal static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        internal static int NewProduct(decimal salePrice, decimal weight)
        {
            string number = Unique("P");
            var products = new TalleLor.DAL.Products();
            products.Add(new ProductsInfo
            {
                Number = number, Name = "Tea " + number, Unit = "box", Weight = weight, Shelve = true, SalePrice = salePrice,
                MarketPrice = salePrice + 1, CostPrice = salePrice / 2, Stocks = 9, Point = 3,
                StartTime = DateTime.Now, EndTime = DateTime.Now, JoinDate = DateTime.Now
            });
            return Convert.ToInt32(TalleLor.DBUtility.SqliteHelper.ExecuteScalar("select max(ProductId) from Js_Products"));
        }

        [Fact]
        public void TheCartAddsChangesAndRemovesLinesWithCurrentPricesAndTotals()
        {
            Visit();
            int tea = NewProduct(12.50m, 1m), cup = NewProduct(3m, 1m);
            Shopping.Add(tea, "", 2);
            Shopping.Add(tea, "", 1);          // same product, same extend: one line
            Shopping.Add(tea, "red", 0);       // another extend is another line; no number adds one
            Shopping.Add(cup, "", 1);

            IList<ShoppingInfo> cart = Shopping.GetShopCart();
            Assert.Equal(3, cart.Count);
            ShoppingInfo line = cart.Single(l => l.Productid == tea && l.Extend == "");
            Assert.Equal(3, line.ProductCount);
            Assert.Equal(12.50m, line.Saleprice);
            Assert.Equal(37.50m, line.Subtotal);
            Assert.Equal("Tea", line.Name.Substring(0, 3));
            Assert.Equal(5, Shopping.GetProductCount());

            Shopping.Edit(tea + "|", "4");
            Shopping.Edit(tea + "|red", "0");  // zero removes the line
            Shopping.Edit(cup + "|", "x");     // not a number: unchanged
            cart = Shopping.GetShopCart();
            Assert.Equal(new[] { 4, 1 }, cart.Select(l => l.ProductCount));
            Assert.Equal(53m, cart.Sum(l => l.Subtotal));

            Shopping.Remove(cup + "|");
            Assert.Equal(new[] { tea }, Shopping.GetShopCart().Select(l => l.Productid));

            Visit();                           // another visitor has an empty cart
            Assert.Empty(Shopping.GetShopCart());
        }

        [Fact]
        public void AnOrderIsPlacedFromTheCartWithItsItemsFreightAndTotal()
        {
            Visit();
            var shippings = new Shipping();
            string name = Unique("EMS");
            shippings.Add(new ShippingInfo { Name = name, Weight = 1, AddWeight = 1, Price = 10m, AddPrice = 5m, IsEnable = true });
            int shippingId = shippings.GetList("").Single(s => s.Name == name).ShippingId;
            int tea = NewProduct(12.50m, 1m), cup = NewProduct(3m, 1m);
            Shopping.Add(tea, "", 2);
            Shopping.Add(cup, "big", 1);

            // checkout step 1 (ShopAddress): only the ids of shipping and payment are kept
            Shopping.AddAddress(new UserAddressInfo { Name = "Li", Address = "Road 1", Moblie = "139" });
            Shopping.AddShipping(new ShippingInfo { ShippingId = shippingId });
            Shopping.AddPayMent(new PayMentInfo { PayMentid = 0 });
            ShippingInfo shipping = Shopping.GetShipping();
            Assert.Equal(name, shipping.Name);

            // checkout step 2 (ShopConfirm): amounts as the confirm page adds them up
            var order = new OrdersInfo();
            foreach (ShoppingInfo line in Shopping.GetShopCart())
            {
                order.Amount += line.Subtotal;
                order.Weight += line.ProductCount * (int)line.Weight;
            }
            order.Freight = Shopping.GetShippingMoney(shipping, order.Weight);
            order.Total = order.Amount + order.Freight;
            Shopping.AddOrdersInfo(order);
            Assert.Equal(28m, order.Amount);
            Assert.Equal(20m, order.Freight);  // first 1 at 10, then 2 more at 5 each

            OrdersInfo placed = Shopping.GetOrdersInfo();
            placed.OrderId = Shopping.GetOrderId();
            placed.OrderDate = DateTime.Now;
            placed.ConsigneeName = Shopping.GetAddress().Name;
            placed.Shippingid = shipping.ShippingId;
            placed.ShippingName = shipping.Name;
            new Orders().Add(placed, Shopping.GetShopCart());
            Shopping.Remove();

            OrdersInfo saved = new Orders().GetModel(placed.OrderId);
            Assert.Equal(48m, saved.Total);
            Assert.Equal(20m, saved.Freight);
            Assert.Equal("Li", saved.ConsigneeName);
            Assert.Equal("未确认", Orders.GetOrderState(saved.OrderState));
            Assert.Equal("未付款", Orders.GetPayState(saved.PaymentStatus));
            IList<OrdersItemInfo> items = new OrdersItem().GetListByOrdersId(placed.OrderId);
            Assert.Equal(new[] { 2, 1 }, items.OrderBy(i => i.ProductId).Select(i => i.Quantity));
            Assert.Equal("big", items.Single(i => i.ProductId == cup).Extent);
            Assert.Empty(Shopping.GetShopCart());
            Assert.NotEqual(placed.OrderId, Shopping.GetOrderId());
        }

        [Fact]
        public void FreightIsTheFirstWeightPriceUntilTheWeightGoesOver()
        {
            var s = new ShippingInfo { Weight = 2, AddWeight = 3, Price = 8m, AddPrice = 4m };
            Assert.Equal(8m, Shopping.GetShippingMoney(s, 2));
            Assert.Equal(12m, Shopping.GetShippingMoney(s, 3));   // a started step counts in full
            s.AddWeight = 0;
            Assert.Equal(8m, Shopping.GetShippingMoney(s, 50));
            Visit();
            Assert.Equal(0, Shopping.GetShipping().ShippingId); // nothing chosen yet
            Assert.Equal("", Shopping.GetAddress().Name);
        }

        [Fact]
        public void TheManagerLoginChecksUserAndPasswordAndKeepsTheManagerForTheVisitor()
        {
            Visit("http://127.0.0.1:8080/Admin/login.aspx");
            Assert.Equal(0, Manager.GetLoginInfo().Mid);
            Assert.Equal(0, new Manager().GetModel("nobody").Mid);
            ManagerInfo admin = new Manager().GetModel("admin");   // the shipped administrator
            Assert.NotEqual(0, admin.Mid);
            Assert.NotEqual(admin.PassWord, Utility.MD5.Encrypt("wrong"));
            Assert.Equal(admin.PassWord, Utility.MD5.Encrypt("admin"));
            Manager.SetLoginInfo(admin);
            Assert.Equal(admin.Mid, Manager.GetLoginInfo().Mid);
            Assert.Equal("admin", new Manager().GetModel(Manager.GetLoginInfo().Mid).UserName);
            Visit("http://127.0.0.1:8080/Admin/login.aspx");
            Assert.Equal(0, Manager.GetLoginInfo().Mid);
        }

        [Fact]
        public void ACustomerRegistersLogsInAndOut()
        {
            Visit("http://127.0.0.1:8080/reg.aspx");
            string name = Unique("u") + "@localhost";
            Assert.Equal(0, User.GetLoginInfo().UserId);
            Assert.Equal(0, new User().GetModel(name).UserId);
            new User().Add(new UserInfo { Name = name, PassWord = Utility.MD5.Encrypt("secret"), Email = name, Integral = 20 });

            UserInfo user = new User().GetModel(name);
            Assert.NotEqual(0, user.UserId);
            Assert.NotEqual(user.PassWord, Utility.MD5.Encrypt("Secret"));
            Assert.Equal(user.PassWord, Utility.MD5.Encrypt("secret"));
            Assert.True(new UserGroup().GetModel(user.GroupId).IsDefault);   // new members join the default group
            Assert.Equal(DateTime.Today, user.JoinDate.Date);

            User.SetLoginInfo(user);
            Assert.Equal(user.UserId, User.GetLoginInfo().UserId);
            User.LoginOut();
            Assert.Equal(0, User.GetLoginInfo().UserId);
        }

        [Fact]
        public void CategoriesListAsATreeMoveAmongSiblingsAndDeleteWithTheirChildren()
        {
            var categories = new Category();
            string name = Unique("C");
            Func<string, int, int, int> add = (n, parent, sequence) =>
            {
                CategoryInfo p = categories.GetModel(parent);
                categories.Add(new CategoryInfo { Name = name + n, ParentId = parent, Path = parent == 0 ? "0," : p.Path + parent + ",", Depth = p.Depth + 1, Sequence = sequence, IsShow = true });
                return categories.GetListByOrder().Single(c => c.Name == name + n).CategoryId;
            };
            int a = add("a", 0, 5), b = add("b", 0, 4), a1 = add("a1", a, 0), a11 = add("a11", a1, 0);

            Func<string[]> mine = () => categories.GetListByOrder().Where(c => c.Name.StartsWith(name)).Select(c => c.Name.Substring(name.Length)).ToArray();
            Assert.Equal(new[] { "a", "a1", "a11", "b" }, mine());
            categories.Switch(b, "Up");
            Assert.Equal(new[] { "b", "a", "a1", "a11" }, mine());
            categories.Switch(a1, "Up");        // no sibling to swap with: unchanged
            Assert.Equal(new[] { "b", "a", "a1", "a11" }, mine());

            string nav = Category.GetNavigation(a11);
            Assert.True(nav.IndexOf(name + "a<") < nav.IndexOf(name + "a1<") && nav.IndexOf(name + "a1<") < nav.IndexOf(name + "a11<"), nav);
            Assert.Contains("category-" + a11 + "-1.aspx", nav);

            categories.Delete(a);
            Assert.Equal(new[] { "b" }, mine());
            Assert.Equal(0, categories.GetModel(a11).CategoryId);
        }

        [Fact]
        public void NoticesAreSavedListedByTheirOrderAndDeleted()
        {
            var notices = new Notice();
            string title = Unique("N");
            notices.Add(new NoticeInfo { Title = title + "low", Content = "c", Sequence = 1000 });
            notices.Add(new NoticeInfo { Title = title + "high", Content = "c", Sequence = 1001 });
            Assert.Equal(new[] { title + "high", title + "low" }, notices.GetList(2).Select(n => n.Title));
            NoticeInfo low = notices.GetList("").Single(n => n.Title == title + "low");
            low.Sequence = 1002;
            notices.Update(low);
            Assert.Equal(title + "low", notices.GetList(1).Single().Title);
            notices.Delete(low.Nid);
            Assert.Equal(0, notices.GetModel(low.Nid).Nid);
        }
    }
}
