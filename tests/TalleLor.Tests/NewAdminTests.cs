using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TalleLor.BLL;
using TalleLor.Model;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// The newer admin (Admin/login.aspx and the AdminPage screens): the login and the login gate
    /// through the site; the jobs behind the login (the captcha can't be read by a test) through
    /// the business classes, called as the screens call them, or the page classes run here.
    /// </summary>
    [Collection("Shop")]
    public class NewAdminTests
    {
        readonly FreshSite site;

        public NewAdminTests(ShopFixture f)
        {
            site = f.Site;
            // the shop's settings, which every page reads (BasePage)
            File.Copy(Path.Combine(ShopSite.WebRoot, "config/Shop.Config"), Path.Combine(ShopSite.Ensure(), "config/Shop.Config"), true);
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

        /// <summary>
        /// A GET of the page by a logged-in manager, run here on the test site's settings and data (the
        /// site's login asks a captcha that a test can't read).
        /// </summary>
        static void Open(Page page, string url, string query)
        {
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext context = BllTests.Visit("http://127.0.0.1:8080" + url, query);
            Manager.SetLoginInfo(new Manager().GetModel("admin"));
            page.ProcessRequest(context);
        }

        /// <summary>ArticleAdd with the controls its markup declares.</summary>
        class ArticleAddScreen : TalleLor.Web.Admin.ArticleAdd
        {
            public ArticleAddScreen()
            {
                Hcid = new DropDownList();
                HelpTitle = new TextBox();
                KeyWords = new TextBox();
                Description = new TextBox();
                Location = new RadioButtonList { Items = { new ListItem("位置 1", "1"), new ListItem("位置 2", "2") } };
                Content = new FredCK.FCKeditorV2.FCKeditor();
            }

            public void SaveAs(string title)
            {
                HelpTitle.Text = title;
                Save_Click(Save, EventArgs.Empty);
            }
        }

        [Fact]
        public void AnArticleEditedInArticleAddKeepsItsDate()
        {
            new Article().Add(new ArticleInfo { Cid = 1, Title = "Old", Location = 1, JoinDate = new DateTime(2020, 5, 6), Content = "<p>old</p>" });
            int aid = new Article().GetList(1)[0].Aid;
            ArticleAddScreen page = new ArticleAddScreen();
            Open(page, "/Admin/ArticleAdd.aspx", "Aid=" + aid + "&returnurl=ArticleList.aspx");
            page.SaveAs("New");
            ArticleInfo saved = new Article().GetModel(aid);
            Assert.Equal("New", saved.Title);
            Assert.Equal(new DateTime(2020, 5, 6), saved.JoinDate);
        }

        /// <summary>EmailList with the controls its markup declares.</summary>
        class EmailListScreen : TalleLor.Web.Admin.EmailManager.EmailList
        {
            public EmailListScreen()
            {
                EmailTemplateList = new DropDownList();
                EmailTitle = new TextBox();
                IsHtml = new RadioButtonList { Items = { new ListItem("否", "0"), new ListItem("是", "1") } };
                IsOn = new RadioButtonList { Items = { new ListItem("否", "0"), new ListItem("是", "1") } };
                EmailContent = new TextBox();
            }

            public ListItemCollection Templates { get { return EmailTemplateList.Items; } }
            public string ShownTitle { get { return EmailTitle.Text; } }
        }

        [Fact]
        public void EmailListOpensOnTheShippedSchemaWithATemplateOfEachKind()
        {
            EmailListScreen page = new EmailListScreen();
            Open(page, "/Admin/EmailManager/EmailList.aspx", "");
            foreach (string kind in Enum.GetNames(typeof(TalleLor.Components.Business.EmailTypes)))
                Assert.Contains(page.Templates.Cast<ListItem>(), i => i.Text.EndsWith("[" + kind + "]"));
            Assert.NotEqual("", page.ShownTitle);
        }
    }
}
