using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// The setup wizard's Access path, run as a browser would on a fresh copy of the web root served the
    /// way run/start.sh serves it (nginx with run/nginx.conf in front of fastcgi-mono-server4), on ports of its own.
    /// </summary>
    public class SetupWizardTests
    {
        [Fact]
        public void AccessSetupCreatesTheShopAndEndsTheRedirectToSetup()
        {
            using (FreshSite site = new FreshSite())
            {
                SitePage start = site.Get("/");
                Assert.Equal(HttpStatusCode.Found, start.Status);
                string location = start.Headers["Location"];
                Assert.Contains("setup/", location);
                SitePage wizard = site.Get(location);
                SitePage step2 = site.Get(new Uri(wizard.Uri, Regex.Match(wizard.Body, "href=\"(\\?step=2)\"").Groups[1].Value).PathAndQuery);
                Assert.Contains("adminName", step2.Body);

                SitePage refused = site.Submit(step2, "Button1", "adminName", "", "adminPassword", "secret");
                Assert.Equal(HttpStatusCode.OK, refused.Status);
                Assert.Contains("RequiredFieldValidator1", refused.Body);
                Assert.False(File.Exists(Path.Combine(site.Root, "data/TalleLor.mdb")));

                SitePage done = site.Submit(step2, "Button1", "adminName", "boss", "adminPassword", "secret");
                Assert.Equal(HttpStatusCode.Found, done.Status);
                Assert.Contains("step=3", done.Headers["Location"]);
                Assert.True(File.Exists(Path.Combine(site.Root, "data/TalleLor.mdb")));
                string config = File.ReadAllText(Path.Combine(site.Root, "TalleLor.Config"));
                Assert.Contains("<Initialize>1</Initialize>", config);
                Assert.Contains("<DataBasePath>data/TalleLor.mdb</DataBasePath>", config);

                SitePage shop = site.Get("/");
                Assert.DoesNotContain("setup/", shop.Headers["Location"] ?? "");
            }
        }
    }
}
