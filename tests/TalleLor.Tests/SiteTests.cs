using System;
using System.Net;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// Runs against the site that run/start.sh started (.ci/run starts it before the tests):
    /// http://127.0.0.1:$PORT/ (8080 by default).
    /// </summary>
    public class SiteTests
    {
        static HttpWebResponse Get(string path)
        {
            string port = Environment.GetEnvironmentVariable("PORT");
            var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + (string.IsNullOrEmpty(port) ? "8080" : port) + path);
            request.AllowAutoRedirect = false;
            request.Proxy = null;
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                return (HttpWebResponse)e.Response;
            }
        }

        [Fact]
        public void FreshInstallSendsTheStorefrontOnlyToTheSetupWizard()
        {
            using (var response = Get("/"))
            {
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                Assert.EndsWith("/setup/", response.Headers["Location"]);
            }
            // admin pages go through TalleLorRewriteAdmin and setup pages through
            // CYVORIAHanderRewriterSetup, neither of which sends them to the wizard
            using (var response = Get("/Admin/Index.aspx"))
                Assert.DoesNotContain("setup/", response.Headers["Location"] ?? "");
            using (var response = Get("/Setup/default.aspx"))
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        }
    }
}
