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
                Page start = site.Request("GET", "/", null);
                Assert.Equal(HttpStatusCode.Found, start.Status);
                string location = start.Headers["Location"];
                Assert.Contains("setup/", location);
                Page wizard = site.Request("GET", location, null);
                Page step2 = site.Request("GET", new Uri(wizard.Uri, Regex.Match(wizard.Body, "href=\"(\\?step=2)\"").Groups[1].Value).PathAndQuery, null);
                Assert.Contains("adminName", step2.Body);

                Page refused = site.Post(step2, "", "secret");
                Assert.Equal(HttpStatusCode.OK, refused.Status);
                Assert.Contains("RequiredFieldValidator1", refused.Body);
                Assert.False(File.Exists(Path.Combine(site.Root, "data/TalleLor.mdb")));

                Page done = site.Post(step2, "boss", "secret");
                Assert.Equal(HttpStatusCode.Found, done.Status);
                Assert.Contains("step=3", done.Headers["Location"]);
                Assert.True(File.Exists(Path.Combine(site.Root, "data/TalleLor.mdb")));
                string config = File.ReadAllText(Path.Combine(site.Root, "TalleLor.Config"));
                Assert.Contains("<Initialize>1</Initialize>", config);
                Assert.Contains("<DataBasePath>data/TalleLor.mdb</DataBasePath>", config);

                Page shop = site.Request("GET", "/", null);
                Assert.DoesNotContain("setup/", shop.Headers["Location"] ?? "");
            }
        }

        class Page
        {
            public Uri Uri;
            public HttpStatusCode Status;
            public WebHeaderCollection Headers;
            public string Body;
        }

        /// <summary>A copy of the web root without its database, served on free ports until disposed.</summary>
        class FreshSite : IDisposable
        {
            public readonly string Root;
            readonly string tmp;
            readonly int port;
            readonly Process mono;
            readonly CookieContainer cookies = new CookieContainer();

            public FreshSite()
            {
                string dir = Path.Combine(Path.GetTempPath(), "tallelor-setup-" + Guid.NewGuid().ToString("N"));
                Root = Path.Combine(dir, "root");
                tmp = Path.Combine(dir, "tmp");
                Copy(ShopSite.WebRoot, Root);
                Directory.CreateDirectory(tmp);
                port = FreePort();
                int fcgi = FreePort();
                string conf = File.ReadAllText(Path.Combine(ShopSite.WebRoot, "../../run/nginx.conf"))
                    .Replace("@WEBROOT@", Root).Replace("@PORT@", port.ToString())
                    .Replace("@FCGIPORT@", fcgi.ToString()).Replace("@TMP@", tmp);
                File.WriteAllText(Path.Combine(tmp, "nginx.conf"), conf);
                ProcessStartInfo info = new ProcessStartInfo("fastcgi-mono-server4",
                    "/applications=/:" + Root + "/ /socket=tcp:127.0.0.1:" + fcgi);
                info.UseShellExecute = false;
                info.EnvironmentVariables["MONO_IOMAP"] = "all";
                info.RedirectStandardOutput = info.RedirectStandardError = true;
                mono = Process.Start(info);
                mono.OutputDataReceived += (s, e) => { };
                mono.ErrorDataReceived += (s, e) => { };
                mono.BeginOutputReadLine();
                mono.BeginErrorReadLine();
                Process.Start("nginx", "-c " + Path.Combine(tmp, "nginx.conf") + " -p " + tmp).WaitForExit();
            }

            static void Copy(string from, string to)
            {
                Directory.CreateDirectory(to);
                foreach (string file in Directory.GetFiles(from))
                    File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
                foreach (string sub in Directory.GetDirectories(from))
                    if (Path.GetFileName(sub) != "data")
                        Copy(sub, Path.Combine(to, Path.GetFileName(sub)));
            }

            static int FreePort()
            {
                TcpListener l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                int p = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
                return p;
            }

            public Page Request(string method, string path, string form)
            {
                DateTime until = DateTime.Now.AddSeconds(120);
                while (true)
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + path);
                    request.Method = method;
                    request.AllowAutoRedirect = false;
                    request.Proxy = null;
                    request.Timeout = 120000;
                    request.CookieContainer = cookies;
                    try
                    {
                        if (form != null)
                        {
                            byte[] data = Encoding.UTF8.GetBytes(form);
                            request.ContentType = "application/x-www-form-urlencoded";
                            using (Stream s = request.GetRequestStream())
                                s.Write(data, 0, data.Length);
                        }
                        return Read((HttpWebResponse)request.GetResponse());
                    }
                    catch (WebException e) when (e.Response != null)
                    {
                        Page page = Read((HttpWebResponse)e.Response);
                        // nginx answers 502 until the fastcgi server listens
                        if (page.Status != HttpStatusCode.BadGateway || DateTime.Now > until)
                            return page;
                    }
                    catch (WebException) when (DateTime.Now < until)
                    {
                    }
                    Thread.Sleep(500);
                }
            }

            static Page Read(HttpWebResponse response)
            {
                using (response)
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return new Page { Uri = response.ResponseUri, Status = response.StatusCode, Headers = response.Headers, Body = reader.ReadToEnd() };
            }

            /// <summary>Submits the wizard's form as shown, with the admin fields typed in.</summary>
            public Page Post(Page form, string adminName, string adminPassword)
            {
                StringBuilder body = new StringBuilder();
                foreach (Match m in Regex.Matches(form.Body, "<input [^>]*>"))
                {
                    string name = Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value;
                    string value = WebUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
                    if (name.EndsWith("adminName")) value = adminName;
                    if (name.EndsWith("adminPassword")) value = adminPassword;
                    body.Append(body.Length > 0 ? "&" : "").Append(WebUtility.UrlEncode(name)).Append('=').Append(WebUtility.UrlEncode(value));
                }
                string action = WebUtility.HtmlDecode(Regex.Match(form.Body, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
                return Request("POST", new Uri(form.Uri, action).PathAndQuery, body.ToString());
            }

            public void Dispose()
            {
                Process.Start("nginx", "-s stop -c " + Path.Combine(tmp, "nginx.conf") + " -p " + tmp).WaitForExit();
                try { mono.Kill(); } catch (Exception) { }
                mono.WaitForExit(10000);
                try { Directory.Delete(Path.GetDirectoryName(Root), true); } catch (Exception) { }
            }
        }
    }
}
