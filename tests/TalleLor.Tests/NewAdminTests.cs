using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.UI.WebControls;
using TalleLor.BLL;
using TalleLor.Controls;
using TalleLor.Model;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// The newer admin (Admin/login.aspx and the AdminPage screens): the login and the login gate
    /// through the site; the jobs behind the login (the captcha can't be read by a test) through
    /// the screens' own classes, run in the test process (Screen).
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

        static RadioButtonList Choice(string value)
        {
            RadioButtonList list = new RadioButtonList();
            list.Items.Add("1");
            list.Items.Add("0");
            list.SelectedValue = value;
            return list;
        }

        /// <summary>AttributeAdd's Save_Click on a category: the attribute goes to the category's list, its item to the attribute.</summary>
        [Fact]
        public void AnAttributeAddedToACategoryIsListedThereWithItsItem()
        {
            int cid = new Random().Next(100000, 999999);
            new Attributes().Add(new AttributesInfo { CategoryId = cid + 1, Name = "Other" });
            BllTests.Visit("http://127.0.0.1/Admin/ProductManager/AttributeAdd.aspx", "cid=" + cid);
            var page = Screen.With(new TalleLor.Web.Admin.ProductManager.AttributeAdd(), "Name", new TextBox { Text = "Colour" },
                "AllowSearch", Choice("1"), "AllowUser", Choice("0"), "ItemName", new TextBox { Text = "Red" }, "PageAttribute", new PageGrid());
            Screen.Call(page, "Page_Load", null, EventArgs.Empty);
            Screen.Call(page, "Save_Click", null, EventArgs.Empty);
            AttributesInfo listed = Assert.Single((IList<AttributesInfo>)((PageGrid)Screen.Get(page, "PageAttribute")).DataSource);
            Assert.Equal("Colour", listed.Name);
            Assert.True(listed.AllowSearch);
            Assert.False(listed.AllowUser);
            Assert.Contains(new TalleLor.DAL.AttributeItems().GetList(""), i => i.AttributeId == listed.AttributeId && i.ItemName == "Red");
        }

        /// <summary>ArticleAdd's Save_Click on a stored article: what the form doesn't show (the date) stays.</summary>
        [Fact]
        public void AnArticleEditedInArticleAddKeepsItsDate()
        {
            new Article().Add(new ArticleInfo { Cid = 1, Title = "Old", Location = 1, JoinDate = new DateTime(2020, 5, 6), Content = "<p>old</p>" });
            int aid = new Article().GetList(1)[0].Aid;
            BllTests.Visit("http://127.0.0.1/Admin/ArticleAdd.aspx", "Aid=" + aid + "&returnurl=ArticleList.aspx");
            var page = Screen.With(new TalleLor.Web.Admin.ArticleAdd(), "Hcid", new DropDownList { Items = { "1" } }, "HelpTitle", new TextBox { Text = "New" },
                "KeyWords", new TextBox(), "Description", new TextBox(), "Location", Choice("1"), "Content", new FredCK.FCKeditorV2.FCKeditor());
            Screen.Call(page, "Save_Click", null, EventArgs.Empty);
            ArticleInfo saved = new Article().GetModel(aid);
            Assert.Equal("New", saved.Title);
            Assert.Equal(new DateTime(2020, 5, 6), saved.JoinDate);
        }

        /// <summary>EmailList opened on the shipped schema lists a template of each kind and shows the first.</summary>
        [Fact]
        public void EmailListOpensOnTheShippedSchemaWithATemplateOfEachKind()
        {
            BllTests.Visit("http://127.0.0.1/Admin/EmailManager/EmailList.aspx");
            var page = Screen.With(new TalleLor.Web.Admin.EmailManager.EmailList(), "EmailTemplateList", new DropDownList(), "EmailTitle", new TextBox(),
                "IsHtml", Choice("0"), "IsOn", Choice("0"), "EmailContent", new TextBox());
            Screen.Call(page, "Page_Load", null, EventArgs.Empty);
            foreach (string kind in Enum.GetNames(typeof(TalleLor.Components.Business.EmailTypes)))
                Assert.Contains(((DropDownList)Screen.Get(page, "EmailTemplateList")).Items.Cast<ListItem>(), i => i.Text.EndsWith("[" + kind + "]"));
            Assert.NotEqual("", ((TextBox)Screen.Get(page, "EmailTitle")).Text);
        }
    }
}
