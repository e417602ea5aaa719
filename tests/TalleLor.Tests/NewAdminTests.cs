using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using TalleLor.BLL;
using TalleLor.Model;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// The newer admin (Admin/login.aspx and the AdminPage screens): the login and the login gate
    /// through the site; the jobs behind the login (the captcha can't be read by a test) through
    /// the business classes, called as the screens call them.
    /// </summary>
    [Collection("Shop")]
    public class NewAdminTests
    {
        readonly FreshSite site;

        public NewAdminTests(ShopFixture f)
        {
            site = f.Site;
            ShopSite.Ensure();
        }

        [Fact]
        public void LoginRefusesAWrongCode()
        {
            SitePage form = site.Get("/Admin/login.aspx");
            SitePage reply = site.Submit(form, "LoginIn", "UserName", "admin", "UserPassword", "admin", "CheckCode", "0000");
            Assert.Equal(HttpStatusCode.OK, reply.Status);
            Assert.Contains("验证码错误", reply.Body);
        }

        [Fact]
        public void AnAdminPageInASubfolderOpenedWithoutLoginSendsToTheLoginPage()
        {
            SitePage page = site.Get("/Admin/OrderManager/OrderList.aspx");
            Assert.Equal(HttpStatusCode.Found, page.Status);
            Assert.EndsWith("/Admin/login.aspx", page.Headers["Location"]);
            Assert.Equal(HttpStatusCode.OK, site.Get(page.Headers["Location"]).Status);
        }

        /// <summary>As ProductAdd's Save_Click builds it; ProductList finds it by key and brand.</summary>
        [Fact]
        public void AProductSavedAsProductAddSavesItIsFoundByProductList()
        {
            string name = BllTests.Unique("Pot");
            new Products().Add(new ProductsInfo
            {
                CategoryId = 7, BrandId = 3, Name = name, Number = name, Unit = "pc", Weight = 0.5m, CostPrice = 1,
                MarketPrice = 3, SalePrice = 2, Stocks = 4, Lowest = 1, Highest = 2, Point = 1, Shelve = true, Latest = true,
                Introduce = "<p>round</p>", SmallImg = "/UploadFile/a.png", BigImg = "/uploadfile/a.png"
            });
            int count;
            ProductsInfo found = Assert.Single(new Products().GetList(name, 0, 10, 0, 3, 0, out count));
            Assert.Equal(7, found.CategoryId);
            Assert.True(found.Latest);
            Assert.Equal("<p>round</p>", found.Introduce);
            Assert.Equal("/UploadFile/a.png", found.SmallImg);
            Assert.Empty(new Products().GetList(name, 0, 10, 0, 4, 0, out count));
        }

        /// <summary>AttributeAdd's Save_Click: the attribute goes to the category, its item to the attribute.</summary>
        [Fact]
        public void AnAttributeAddedToACategoryIsListedThereWithItsItem()
        {
            int cid = new Random().Next(100000, 999999);
            new Attributes().Add(new AttributesInfo { CategoryId = cid + 1, Name = "Other" });
            int id = new Attributes().Add(new AttributesInfo { CategoryId = cid, Name = "Colour", AllowSearch = true });
            new AttributeItems().Add(new AttributeItemsInfo { AttributeId = id, ItemName = "Red" });
            AttributesInfo listed = Assert.Single(new Attributes().GetList(cid));
            Assert.Equal(id, listed.AttributeId);
            Assert.True(listed.AllowSearch);
            Assert.Contains(new TalleLor.DAL.AttributeItems().GetList(""), i => i.AttributeId == id && i.ItemName == "Red");
        }

        /// <summary>OrderView's Save_Click; OrderList then finds the order by its state.</summary>
        [Fact]
        public void AnOrderStateSetAsOrderViewSetsItIsStoredAndSearchable()
        {
            string oid = BllTests.Unique("O");
            Orders bo = new Orders();
            bo.Add(new OrdersInfo { OrderId = oid, OrderDate = DateTime.Now, ConsigneeName = "Ann", Total = 12 }, new List<ShoppingInfo>());
            OrdersInfo info = bo.GetModel(oid);
            info.OrderState = 1;
            info.PaymentStatus = 1;
            info.ShipName = "Post";
            info.ShipOrderNumber = "SF1";
            bo.Update(info);
            OrdersInfo saved = bo.GetModel(oid);
            Assert.Equal(1, saved.OrderState);
            Assert.Equal(1, saved.PaymentStatus);
            Assert.Equal("SF1", saved.ShipOrderNumber);
            int count = 0;
            Assert.Contains(bo.GetList(oid, 1, 1, 0, 10, ref count), o => o.OrderId == oid);
            Assert.Empty(bo.GetList(oid, 0, -1, 0, 10, ref count));
        }
    }
}
