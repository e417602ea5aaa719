using System;
using System.Data;
using System.IO;
using System.Web;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.Business.Configs;
using TalleLor.Components.DBProvider;
using Xunit;

namespace TalleLor.Tests
{
    using Config = TalleLor.Components.Business.Config;

    /// <summary>
    /// Rules of the older generation's business objects that its screens rest on: the admin login
    /// cookie and rights (every admin page), the member login, and the shop settings row.
    /// </summary>
    public class BusinessTests
    {
        public BusinessTests()
        {
            AccessShop.Ensure();
        }

        /// <summary>A new request carrying the cookie as a browser sends it back.</summary>
        static HttpContext Request(HttpCookie cookie)
        {
            HttpRequest request = new HttpRequest("", "http://127.0.0.1/Admin/Index.aspx", "");
            if (cookie != null)
                request.Cookies.Add(new HttpCookie(cookie.Name, cookie.Value));
            HttpContext.Current = new HttpContext(request, new HttpResponse(new StringWriter()));
            return HttpContext.Current;
        }

        static Admin NewAdmin(string[] rights)
        {
            Admin ad = new Admin();
            ad.Name = "admin-" + Guid.NewGuid().ToString("N");
            ad.SetNewPassword("secret");
            if (rights != null)
                ad.AuthorityArray = rights;
            ad.Insert();
            return Load(ad.Name);
        }

        static Admin Load(string name)
        {
            foreach (DataRow dr in new Admin().GetAllAdminsForTable().Rows)
                if (dr["UserName"].ToString() == name)
                    return new Admin(Convert.ToInt32(dr["ID"]));
            return null;
        }

        static HttpCookie AdminCookie(Admin ad, DateTime lastActive)
        {
            HttpContext context = Request(null);
            ad.LastActiveTime = lastActive;
            ad.SetCookie(true);
            return context.Response.Cookies["AdminInfo"];
        }

        [Fact]
        public void TheAdminCookieLetsInUntilThePasswordChangesTheAccountIsOffOrItIdles()
        {
            Admin ad = NewAdmin(null);
            HttpCookie cookie = AdminCookie(ad, DateTime.Now);

            Request(cookie);
            Assert.True(Admin.CheckAdminLogin());

            Request(AdminCookie(ad, DateTime.Now.AddMinutes(-31)));
            Assert.False(Admin.CheckAdminLogin());

            ad.SetNewPassword("changed");
            ad.Update();
            Request(cookie);
            Assert.False(Admin.CheckAdminLogin());

            ad.Enabled = false;
            ad.Update();
            Request(AdminCookie(ad, DateTime.Now));
            Assert.False(Admin.CheckAdminLogin());
        }

        [Fact]
        public void SavedRightsOpenOnlyTheTickedScreensWhileTheWizardsAdminHasAll()
        {
            string[] rights = new string[Admin.AuthName.Length];
            for (int i = 0; i < rights.Length; i++)
                rights[i] = "0";
            rights[(int)AuthorityName.ManageHelp] = "1";
            Admin ad = NewAdmin(rights);

            Assert.True(ad.CheckAuthority(AuthorityName.ManageHelp));
            Assert.False(ad.CheckAuthority(AuthorityName.UserManage));

            // the setup wizard's own insert: empty rights, system admin
            string name = "root-" + Guid.NewGuid().ToString("N");
            AccHelper.ExecuteNonQuery("insert into Cyvoria_Admin (UserName,UserPassword,LastLoginIP,LastLoginTime,LastLogoutTime,LoginTimes,Authority,State,IsSystemAdmin)" +
                " values(@UserName,@UserPassword,'',Now(),Now(),0,'',true,true)",
                new OleDbParameter("@UserName", name), new OleDbParameter("@UserPassword", Utils.GetMD5("x")));
            Admin root = Load(name);
            Assert.True(root.CheckAuthority(AuthorityName.UserManage));
            Assert.Equal(Admin.AuthName.Length, root.AuthorityArray.Length);
        }

        [Fact]
        public void AMemberLogsInWithTheRegisteredOrTheForumsPasswordAndIsKnownByTheCookie()
        {
            string email = Guid.NewGuid().ToString("N") + "@example.com";
            User u = new User();
            u.Email = email;
            u.UserEmail = "contact-" + email;
            u.SetNewPassword("pw123");
            u.Insert();

            User member = new User(email);
            Assert.True(member.CheckPassWord("pw123"));
            Assert.False(member.CheckPassWord("pw124"));

            HttpContext context = Request(null);
            member.SetCookie();
            Request(context.Response.Cookies["UserInfo"]);
            Assert.Equal(member.ID.ToString(), User.GetUserCookie(0));
            Assert.Equal(email, User.GetUserCookie(UserCookieType.mUserName));
            Assert.Equal("contact-" + email, new User().Cookie[2]);

            // the forum keeps characters 8-23 of the MD5 and hands that back to the shop
            member.Password = Utils.GetMD5("forum").Substring(8, 16);
            member.Update();
            Assert.True(new User(email).CheckPassWord("forum"));
        }

        [Fact]
        public void ShopSettingsAreSavedAndReadBackAndUnsetOnesKeepTheirDefaults()
        {
            Config config = Config.Current;
            string reason = "closed & moving = back\n明天见";
            config.BasicInfo[BasicConfigNames.OffReason] = reason;
            config.BasicInfo[BasicConfigNames.ShowStat] = true;
            config.BasicInfo[BasicConfigNames.重命名上传文件] = "0";
            config.SystemConfigs[SysConfName.LastSubmitDate] = "2020-01-02";
            config.Update();

            Config saved = Config.Current;
            Assert.Equal(reason, saved.BasicInfo[BasicConfigNames.OffReason].ToString());
            Assert.True(Convert.ToBoolean(saved.BasicInfo[BasicConfigNames.ShowStat]));
            Assert.Equal("0", saved.BasicInfo[BasicConfigNames.UploadFileRename].ToString());
            Assert.Equal("2020-01-02", saved.SystemConfigs[SysConfName.LastSubmitDate].ToString());
            Assert.Equal(20, Convert.ToInt32(saved.BasicInfo[BasicConfigNames.SearchPageSize]));
        }
    }
}
