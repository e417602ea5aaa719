using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace TalleLor.Tests
{
    using Favorite = TalleLor.Components.Business.Favorite;

    /// <summary>
    /// The older storefront from / (Index.aspx and the other hosts at the web root, skin controls in
    /// Skin/Default): every browsing job on rows that each test puts into the site's data/TalleLor.mdb.
    /// </summary>
    [Collection("Shop")]
    public class OldStorefrontTests
    {
        readonly FreshSite site;

        public OldStorefrontTests(ShopFixture f)
        {
            site = f.Site;
            site.Cookies = new CookieContainer();
        }

        long Sql(string sql, params object[] values)
        {
            return Convert.ToInt64(Value(sql, values));
        }

        object Value(string sql, params object[] values)
        {
            return FreshSite.Sql(Path.Combine(site.Root, "data/TalleLor.mdb"), sql, values);
        }

        static string Now { get { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); } }

        long Class(string name)
        {
            long id = Sql("insert into CYVORIA_Class(ClassName,ParentID,RootID,ParentStr,Child,Depth,Hidden,Orders,ArticleClassID,TemplateClass,SPID) values(@p0,0,0,'0',0,0,1,0,0,'SortList.ascx',0)", name);
            Sql("update CYVORIA_Class set RootID=ClassID, Orders=ClassID where ClassID=@p0", id);
            return id;
        }

        long Goods(string name, long classID, bool atSale)
        {
            return Sql("insert into CYVORIA_Goods(ClassID1,GoodsName,GoodsNumber,GoodsUnit,MarketPrice,MemberPrice,GoodsCount,GoodsState,GoodsAtSale,GoodsBest,IsSell,GoodsIntro,Description,"
                + "JoinDate,GoodsTopTime,LastEditDate,LastUpdateDate,BigImgUrl,SmallImgUrl,Tag,Keywords,Title) values(@p0,@p1,'N1','box',60,45,9,1,@p2,1,1,'intro',@p3,@p4,@p4,@p4,@p4,'','','','','')",
                classID, name, atSale, "<p>About " + name + "</p>", Now);
        }

        /// <summary>
        /// Restarts the site's application, as a build does (its caches of classes, settings and page
        /// parts hold what they read before the test's rows), and waits until path shows text.
        /// </summary>
        SitePage Until(string path, string text, bool shown = true)
        {
            File.SetLastWriteTimeUtc(Path.Combine(site.Root, "web.config"), DateTime.UtcNow);
            DateTime until = DateTime.Now.AddSeconds(90);
            while (true)
            {
                SitePage page = site.Get(path);
                if (page.Body.Contains(text) == shown || DateTime.Now > until)
                    return page;
                Thread.Sleep(1000);
            }
        }

        [Fact]
        public void HomePageShowsTheNewGoodsWithHeaderAndFooter()
        {
            Goods("OST home goods", Class("OST home class"), true);
            Sql("insert into CYVORIA_HelpClass(ClassName,Orders,JoinDate) values('OST help class',1,@p0)", Now);
            SitePage home = Until("/", "OST home goods");
            Assert.Equal(HttpStatusCode.OK, home.Status);
            Assert.Contains("OST home goods", home.Body);
            Assert.Contains("QuickSearch", home.Body);
            Assert.Contains("OST help class", home.Body);
        }

        [Fact]
        public void GoodsCentreListsOnSaleGoodsPageByPage()
        {
            long c = Class("OST centre class");
            Goods("OST centre older", c, true);
            Goods("OST centre newer", c, true);
            SitePage first = site.Get("/goodscenter-0-1-0-1.aspx");
            Assert.Contains("OST centre newer", first.Body);
            Assert.DoesNotContain("OST centre older", first.Body);
            Assert.Contains("OST centre older", site.Get("/goodscenter-0-2-0-1.aspx").Body);
            // the class list shows the asked class, and no class for an id that is not there
            Assert.Contains("title=\"OST centre class\"", Until("/GoodsCenter.aspx?gcid=" + c, "title=\"OST centre class\"").Body);
            Assert.DoesNotContain("GoodsSortRepeater", site.Get("/GoodsCenter.aspx?gcid=" + (c + 1000)).Body);
        }

        [Fact]
        public void CategoryPageListsTheClassGoods()
        {
            long c = Class("OST sort class");
            Goods("OST sort goods", c, false);
            SitePage page = Until("/SortList.aspx?gcid=" + c, "OST sort goods");
            Assert.Contains("OST sort class", page.Body);
            Assert.Contains("OST sort goods", page.Body);
        }

        [Fact]
        public void GoodsPageShowsTheGoodsCountsTheViewAndRemembersIt()
        {
            long g = Goods("OST shown goods", Class("OST shown class"), false);
            SitePage page = site.Get("/Default.aspx?gid=" + g);
            Assert.Contains("OST shown goods", page.Body);
            Assert.Contains("45.00", page.Body);
            Assert.Contains("CalveLiaShopCart.aspx?GoodsID=" + g, page.Body);
            Assert.Equal(1L, Convert.ToInt64(Value("select ViewCount from CYVORIA_Goods where GoodsID=@p0", g)));
            Assert.Contains(g.ToString(), site.Cookies.GetCookies(new Uri(page.Uri, "/"))["RecentViewGoods"].Value);
        }

        [Fact]
        public void SearchFindsTheGoodsOrShowsTheEmptyMessage()
        {
            long c = Class("OST search class");
            Goods("OST findable goods", c, false);
            SitePage found = Until("/SearchList.aspx?gc=" + c + "&key=findable", "OST findable goods");
            Assert.Contains("OST findable goods", found.Body);
            Assert.Contains("没有找到商品", site.Get("/SearchList.aspx?gc=" + c + "&key=nothingmatches").Body);
            // a price bound with decimals is no bound; a removed class finds nothing
            Assert.Contains("OST findable goods", site.Get("/SearchList.aspx?gc=" + c + "&key=findable&mi=1.5").Body);
            Assert.Contains("没有找到商品", site.Get("/SearchList.aspx?gc=987654&key=findable").Body);
        }

        [Fact]
        public void ASearchedKeyWithAnUnderscoreStaysWholeOnPageTwo()
        {
            long c = Class("OST underscore class");
            Goods("OST under_score one", c, false);
            Goods("OST under_score two", c, false);
            string first = Until("/SearchList.aspx?gc=" + c + "&key=under_score&pageSize=1", "OST under_score").Body;
            string two = WebUtility.HtmlDecode(Regex.Match(first, "<a href=\"([^\"]*)\">\\[2\\]</a>").Groups[1].Value);
            Assert.Contains("OST under_score", site.Get("/" + two).Body);
        }

        [Fact]
        public void ArticleCentreListsArticlesAndTheArticleCountsViews()
        {
            long ac = Sql("insert into CYVORIA_ArticleClass(ClassName,ParentID,Amount,Child,IsShow,Orders) values('OST news',0,1,0,1,1)");
            long a = Sql("insert into CYVORIA_Article(ParentID,Title,KeyWord,Description,Content,IsTop,JoinDate,BrowseTime,Orders) values(@p0,'OST article','k','d','OST article body',0,@p1,0,1)", ac, Now);
            Assert.Contains("OST article", site.Get("/ArticleCenter.aspx?acid=" + ac + "&page=1").Body);
            Assert.Contains("OST article body", site.Get("/ArticleShow.aspx?aid=" + a).Body);
            Assert.Equal(1L, Convert.ToInt64(Value("select BrowseTime from CYVORIA_Article where ArticleID=@p0", a)));
        }

        [Fact]
        public void HelpShowsTheClassTheItemAndTheCentre()
        {
            long hc = Sql("insert into CYVORIA_HelpClass(ClassName,Orders,JoinDate) values('OST help',1,@p0)", Now);
            long h = Sql("insert into CYVORIA_Help(ClassID,HelpTitle,HelpContent,JoinDate) values(@p0,'OST how to pay','OST pay by bank',@p1)", hc, Now);
            Assert.Contains("OST how to pay", site.Get("/CalveLiaHelpCenter.aspx?type=2&classid=" + hc).Body);
            Assert.Contains("OST pay by bank", site.Get("/CalveLiaHelpCenter.aspx?type=3&id=" + h).Body);
            Assert.Contains("OST how to pay", site.Get("/CalveLiaHelpCenter.aspx").Body);
        }

        [Fact]
        public void BulletinAndBulletinListShowTheBulletin()
        {
            long b = Sql("insert into CYVORIA_Bulletin(BulletinTitle,BulletinContent,BulletinOrder,BulletinStart,BulletinEnd,JoinDate) values('OST notice','OST shop news',0,@p0,@p1,@p0)",
                DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.AddDays(30).ToString("yyyy-MM-dd HH:mm:ss"));
            Assert.Contains("OST shop news", site.Get("/Bulletin.aspx?bid=" + b).Body);
            Assert.Contains("Bulletin.aspx?bid=" + b, Until("/BulletinList.aspx?page=1", "Bulletin.aspx?bid=" + b).Body);
        }

        [Fact]
        public void LeaveWordRefusesAnEmptyMessageAndStoresAFilledOne()
        {
            // the message's validator refuses an empty message in the browser, with the skin's message
            site.UserAgent = "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36";
            SitePage form;
            try { form = site.Get("/LeaveWord.aspx"); } finally { site.UserAgent = null; }
            Assert.Matches("RContent[^;]*controltovalidate = \"[^\"]*Content\"", form.Body);
            Assert.Contains("请输入留言内容！", form.Body);
            SitePage done = site.Submit(form, "$Submit", "Email", "ost@example.com", "Content", "OST hello shop");
            Assert.Contains("LeaveWord.aspx?e=ost@example.com", done.Body);
            Assert.Equal("OST hello shop", Value("select Content from CYVORIA_LeaveWord where Email='ost@example.com'"));
        }

        [Fact]
        public void SiteMapRssAndAdvertisementRender()
        {
            long c = Class("OST map class");
            Goods("OST rss goods", c, false);
            long ad = Sql("insert into CYVORIA_Advertisement(ADName,ADTitle,aDContent,ADMode,ADType,Config,StartTime,EndTime,ImgUrl,LinkUrl,KeyFlag,ShowType) values('OST ad','t','<b>OST ad html</b>',1,1,'',@p0,@p1,'','','ost',1)",
                DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.AddDays(30).ToString("yyyy-MM-dd HH:mm:ss"));
            Assert.Contains("OST map class", site.Get("/SiteMap.aspx").Body);
            SitePage rss = site.Get("/CalveLiaRss.aspx?Type=1&ID=" + c);
            Assert.Contains("text/xml", rss.Headers["Content-Type"]);
            Assert.Contains("<rss", rss.Body);
            Assert.Contains("OST rss goods", rss.Body);
            Assert.Contains("<b>OST ad html</b>", site.Get("/ShowD.aspx?id=" + ad).Body);
        }

        [Fact]
        public void SkinSwitchSetsTheCookieAndComesBack()
        {
            SitePage switched = site.Get("/SwitchSkin.aspx?Skin=Default&URL=%2FGoodsCenter.aspx");
            Assert.Equal(HttpStatusCode.Found, switched.Status);
            Assert.Equal("/GoodsCenter.aspx", switched.Headers["Location"]);
            Assert.Equal("Default", site.Cookies.GetCookies(switched.Uri)["CYVORIASkin"].Value);
            Assert.Equal(HttpStatusCode.OK, site.Get("/GoodsCenter.aspx").Status);
        }

        [Fact]
        public void ClosedShopShowsTheReasonOnEveryPage()
        {
            Sql("update CYVORIA_Config set BasicConfig=replace(BasicConfig,'OffReason=&ShopOnOff=1','OffReason=OST+closed+for+stocktaking&ShopOnOff=0')");
            try
            {
                Assert.Contains("OST closed for stocktaking", Until("/GoodsCenter.aspx", "OST closed").Body);
                Assert.Contains("OST closed for stocktaking", site.Get("/").Body);
            }
            finally
            {
                Sql("update CYVORIA_Config set BasicConfig=replace(BasicConfig,'OffReason=OST+closed+for+stocktaking&ShopOnOff=0','OffReason=&ShopOnOff=1')");
                Until("/", "OST closed", false);
            }
        }

        [Fact]
        public void FavoriteNeedsTheMemberLoginAndStoresTheGoods()
        {
            SitePage anonymous = site.Get("/Favorite.aspx?gid=1&url=%2F");
            Assert.Equal(HttpStatusCode.Found, anonymous.Status);
            Assert.Contains("Login.aspx?Url=", anonymous.Headers["Location"]);

            AccessShop.Ensure();
            TalleLor.Components.DBProvider.AccHelper.ExecuteNonQuery("insert into CYVORIA_Goods(GoodsName) values('OST favourite goods')");
            int gid = Convert.ToInt32(TalleLor.Components.DBProvider.AccHelper.ExecuteDataRow("select top 1 GoodsID from CYVORIA_Goods order by GoodsID desc")[0]);
            Favorite favorite = new Favorite();
            favorite.UserID = 4242;
            favorite.GoodsID = gid;
            favorite.Insert();
            Assert.Equal("OST favourite goods", new Favorite().AdminFavoriteInfo(4242).Rows[0]["GoodsName"]);
        }

        [Fact]
        public void PagerLinkOpensPageTwoWithItsArticles()
        {
            long ac = Sql("insert into CYVORIA_ArticleClass(ClassName,ParentID,Amount,Child,IsShow,Orders) values('OST paged',0,11,0,1,1)");
            for (int i = 1; i <= 11; i++)
                Sql("insert into CYVORIA_Article(ParentID,Title,KeyWord,Description,Content,IsTop,JoinDate,BrowseTime,Orders) values(@p0,@p1,'k','d','c',0,@p2,0,@p3)",
                    ac, "OST paged " + i + ".", "2024-01-" + (10 + i) + " 10:00:00", i);
            string first = site.Get("/ArticleCenter.aspx?acid=" + ac + "&page=1").Body;
            string two = WebUtility.HtmlDecode(Regex.Match(first, "<a href=\"([^\"]*)\">\\[2\\]</a>").Groups[1].Value);
            Assert.Contains("OST paged 1.", site.Get("/" + two).Body);
        }

        [Fact]
        public void RecommendedRssListsTheRecommendedGoods()
        {
            long c = Class("OST rss recommend class");
            long best = Goods("OST recommended goods", c, false);
            long sale = Goods("OST sale goods", c, true);
            Sql("update CYVORIA_Goods set GoodsBest=0 where GoodsID=@p0", sale);
            string rss = site.Get("/CalveLiaRss.aspx?Type=2").Body;
            Assert.Contains("gid=" + best + "</link>", rss);
            Assert.DoesNotContain("gid=" + sale + "</link>", rss);
        }
    }
}
