using System;
using System.Data;
using System.IO;
using TalleLor.Components;
using TalleLor.Components.DBProvider;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// Reports, from its own AppDomain, what the old library chooses for a site root whose
    /// TalleLor.Config the test writes. The root is the domain's ".appPath" (what
    /// HttpRuntime.AppDomainAppPath reads), so the shared test site is not touched.
    /// </summary>
    public class ProviderProbe : MarshalByRefObject
    {
        public string[] Choice()
        {
            return new string[] {
                Utils.GetCurrentDataBaseType().ToString(),
                Utils.DbProvider().GetType().Name,
                Utils.GetDataAccess(DataSourcePath.ShopData).GetType().Name,
                Utils.MasterConnectionString };
        }
    }

    public class ComponentsConfigTests
    {
        [Fact]
        public void ProviderAndConnectionFollowTheShopConfigFile()
        {
            string root = Path.Combine(Path.GetTempPath(), "tallelor-cfg-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(root);
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = Path.GetDirectoryName(typeof(ProviderProbe).Assembly.Location);
            AppDomain domain = AppDomain.CreateDomain("shop-config", null, setup);
            try
            {
                domain.SetData(".appPath", root);
                ProviderProbe probe = (ProviderProbe)domain.CreateInstanceAndUnwrap(typeof(ProviderProbe).Assembly.FullName, typeof(ProviderProbe).FullName);

                Assert.Equal(new[] { "Access", "AccessDAL", "DbAccess", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + root + "data/TalleLor.mdb" }, probe.Choice());

                File.WriteAllText(root + "TalleLor.Config", "<BaseConfigInfo><DataBaseType>MSSqlServer</DataBaseType>" +
                    "<MainConnectstring>Data Source=127.0.0.1;Initial Catalog=shop</MainConnectstring></BaseConfigInfo>");
                Assert.Equal(new[] { "MSSqlServer", "SQLServerDAL", "MSSqlAccess", "Data Source=127.0.0.1;Initial Catalog=shop" }, probe.Choice());

                File.WriteAllText(root + "TalleLor.Config", "<BaseConfigInfo><DataBasePath>db/shop.mdb</DataBasePath></BaseConfigInfo>");
                File.SetLastWriteTimeUtc(root + "TalleLor.Config", DateTime.UtcNow.AddMinutes(1));
                Assert.Equal(new[] { "Access", "AccessDAL", "DbAccess", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + root + "db/shop.mdb" }, probe.Choice());
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(root, true);
            }
        }
    }

    /// <summary>
    /// AccHelper on the older generation's test shop (AccessShop: the configured Jet stand-in provider).
    /// </summary>
    public class AccHelperTests
    {
        public AccHelperTests()
        {
            AccessShop.Ensure();
        }

        [Fact]
        public void SqlErrorsThrowSoTheDalCanTellAMissingTable()
        {
            Assert.ThrowsAny<Exception>(() => AccHelper.ExecuteNonQuery("Select Count(*) From CYVORIA_Nothing"));
            IDataProvider dal = Utils.DbProvider();
            Assert.True(dal.CheckHaveTable("CYVORIA_Link"));
            Assert.False(dal.CheckHaveTable("CYVORIA_Nothing"));
        }
    }

    /// <summary>
    /// The shop's mail (Utility.Mail through CyvoriaMail) to the SMTP server its settings name:
    /// Debian's aiosmtpd on this machine.
    /// </summary>
    public class ComponentsMailTests
    {
        [Fact]
        public void ShopMailGoesToTheConfiguredSmtpServer()
        {
            AccessShop.Ensure();
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            TalleLor.Components.Configs.OtherConfig oc = new TalleLor.Components.Configs.OtherConfig();
            oc.SmtpServer = "127.0.0.1:" + port;
            oc.SmtpAccount = "";
            oc.Update();

            var psi = new System.Diagnostics.ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:" + port);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (var smtp = System.Diagnostics.Process.Start(psi))
            {
                try
                {
                    var output = new System.Text.StringBuilder();
                    smtp.OutputDataReceived += (o, e) => { lock (output) output.AppendLine(e.Data); };
                    smtp.BeginOutputReadLine();
                    for (int i = 0; i < 50; i++)
                    {
                        try { using (new System.Net.Sockets.TcpClient("127.0.0.1", port)) break; }
                        catch (System.Net.Sockets.SocketException) { System.Threading.Thread.Sleep(100); }
                    }
                    TalleLor.Components.Utility.Mail mail = new TalleLor.Components.Utility.Mail();
                    mail.SendName = "shop";
                    mail.SendAddress = "shop@localhost";
                    mail.ReceiveName = "buyer";
                    mail.ReceiveAddress = "buyer@localhost";
                    mail.Subject = "Order 1001";
                    mail.Body = "<b>Your order</b>";
                    Assert.True(mail.SendMail(), mail.MailErrorMessage);
                    for (int i = 0; i < 50 && !output.ToString().Contains("END MESSAGE"); i++)
                        System.Threading.Thread.Sleep(100);
                    string got;
                    lock (output) got = output.ToString();
                    Assert.Contains("buyer@localhost", got);
                    Assert.Contains("text/html", got);
                }
                finally
                {
                    smtp.Kill();
                }
            }
        }
    }

    public class UtilsTests
    {
        [Fact]
        public void SqlFilterLeavesNoQuoteToCloseTheLiteral()
        {
            string filtered = Utils.GetFilterSql("O'Brien' or '1'='1");
            Assert.DoesNotContain("'", filtered);
            Assert.Equal("O＇Brien＇ or ＇1＇=＇1", filtered);
            Assert.Equal(filtered, Utils.GetFilterSql(filtered));
            Assert.Equal(filtered, Utils.GetReplacedSqlString("O'Brien' or '1'='1"));
            Assert.Null(Utils.GetFilterSql(null));
        }
    }
}
