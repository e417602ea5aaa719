using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using TalleLor.Components.WebBase;
using Xunit;

namespace TalleLor.Tests
{
    using Admin = TalleLor.Components.Business.Admin;

    /// <summary>
    /// The older admin's shell from /Admin/: the login, the frameset, the licence gate in front of every
    /// older admin page, and the CD-key activation that the licence-server stand-in refuses.
    /// </summary>
    [Collection("Shop")]
    public class OldAdminShellTests
    {
        readonly FreshSite site;

        public OldAdminShellTests(ShopFixture f)
        {
            site = f.Site;
            site.Cookies = new CookieContainer();
        }

        /// <summary>
        /// Waits, without requesting any gated page, until the licence check that the application's timer
        /// runs (every 60 s, from the first round after the setup wizard wrote TalleLor.Config) has had
        /// the stand-in's answer.
        /// </summary>
        void WaitForTheLicenceAnswer()
        {
            DateTime answered = File.GetLastWriteTimeUtc(Path.Combine(site.Root, "TalleLor.Config")).AddSeconds(75);
            if (answered > DateTime.UtcNow)
                Thread.Sleep(answered - DateTime.UtcNow);
        }

        /// <summary>The cookie that the login control writes for the wizard's admin (boss).</summary>
        void LogIn()
        {
            string db = Path.Combine(site.Root, "data/TalleLor.mdb");
            site.Cookies.Add(new Cookie("AdminInfo", "ID=" + FreshSite.Sql(db, "select ID from CYVORIA_Admin where UserName = 'boss'")
                + "&Password=" + FreshSite.Sql(db, "select UserPassword from CYVORIA_Admin where UserName = 'boss'") + "&LastActiveTime="
                + HttpUtility.UrlEncode(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), "/", "127.0.0.1"));
        }

        [Fact]
        public void TheLoginRefusesAWrongCaptchaAndTheFramesetFollowsTheLogin()
        {
            SitePage login = site.Get("/Admin/");
            Assert.Equal(HttpStatusCode.OK, login.Status);
            SitePage refused = site.Submit(login, "LoginIn", "UserName", "boss", "UserPassword", "secret", "CheckCode", "0000");
            Assert.Equal(HttpStatusCode.OK, refused.Status);
            Assert.Contains("验证码不正确", refused.Body);
            Assert.Null(site.Cookies.GetCookies(refused.Uri)["AdminInfo"]);

            LogIn();
            SitePage frames = site.Get("/Admin/");
            Assert.Contains("src=\"LeftMenu.aspx\"", frames.Body);
            Assert.Contains("src=\"AdminShopInfo.aspx\"", frames.Body);
        }

        [Fact]
        public void TheLoginFindsTheAdminByNameAndChecksThePassword()
        {
            AccessShop.Ensure();
            Admin ad = new Admin();
            ad.Name = "shell-" + Guid.NewGuid().ToString("N");
            ad.SetNewPassword("right");
            ad.Insert();

            Assert.True(new Admin(ad.Name).CheckPassword("right"));
            Assert.False(new Admin(ad.Name).CheckPassword("wrong"));
            Assert.False(new Admin("nobody-" + Guid.NewGuid().ToString("N")).CheckPassword("right"));
        }

        [Fact]
        public void ActivationIsRefusedAndThePagesStayBehindTheGate()
        {
            WaitForTheLicenceAnswer();
            LogIn();
            SitePage check = site.Get("/Admin/CheckKey.aspx");
            Assert.DoesNotContain("已激活", check.Body);
            SitePage refused = site.Submit(check, "save", "cdKey", "ABCDE-FGHIJ");
            Assert.Contains("CD-Key不正确", refused.Body);
            Assert.EndsWith("/Admin/CheckKey.aspx", site.Get("/Admin/AdminShopInfo.aspx").Headers["Location"]);
        }

        /// <summary>
        /// Every .aspx of the site, in Admin/ or any other folder (Admin/Ascx/, Editor/), whose Inherits class
        /// derives from CalveLiaAdminPage and leaves IsCheckCDKeyPage as it is answers the gate's redirect to
        /// Admin/CheckKey.aspx (so its markup compiles).
        /// </summary>
        [Fact]
        public void EveryOlderAdminPageEndsAtCheckKey()
        {
            WaitForTheLicenceAnswer();
            LogIn();
            Assembly web = typeof(TalleLor.Web.Global).Assembly;
            var wrong = new List<string>();
            int gated = 0;
            foreach (string file in Directory.GetFiles(site.Root, "*.aspx", SearchOption.AllDirectories))
            {
                Type page = web.GetType(Regex.Match(File.ReadAllText(file), "Inherits=\"([^\"]+)\"").Groups[1].Value);
                if (page == null || !typeof(CalveLiaAdminPage).IsAssignableFrom(page)
                    || page.GetMethod("IsCheckCDKeyPage", BindingFlags.Instance | BindingFlags.NonPublic).DeclaringType != typeof(CalveLiaAdminPage))
                    continue;
                gated++;
                string url = file.Substring(site.Root.Length);
                SitePage answer = site.Get(url);
                if (answer.Status != HttpStatusCode.Found || !(answer.Headers["Location"] ?? "").EndsWith("/Admin/CheckKey.aspx"))
                    wrong.Add(url + " " + (int)answer.Status + " " + answer.Headers["Location"]);
            }
            Assert.True(gated > 0);
            Assert.Empty(wrong);
        }
    }
}
