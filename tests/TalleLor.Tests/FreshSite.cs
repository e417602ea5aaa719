using System;
using System.Collections.Generic;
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
    public class SitePage
    {
        public Uri Uri;
        public HttpStatusCode Status;
        public WebHeaderCollection Headers;
        public string Body;
    }

    /// <summary>
    /// A copy of the web root without its databases, served the way run/start.sh serves it (nginx with
    /// run/nginx.conf in front of fastcgi-mono-server4) on free ports until disposed; one browser's cookies.
    /// </summary>
    public class FreshSite : IDisposable
    {
        public readonly string Root;
        readonly string tmp;
        readonly int port;
        readonly Process mono;
        public CookieContainer Cookies = new CookieContainer();
        /// <summary>The browser's name; ASP.NET renders client-side validation only for browsers it knows.</summary>
        public string UserAgent;

        public FreshSite()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tallelor-setup-" + Guid.NewGuid().ToString("N"));
            Root = Path.Combine(dir, "root");
            tmp = Path.Combine(dir, "tmp");
            Copy(ShopSite.WebRoot, Root);
            Directory.CreateDirectory(tmp);
            // the newer generation's database, made from the shipped schema as run/start.sh makes it
            string db = Path.Combine(Root, "App_Data/TalleLor.db");
            File.Delete(db);
            Sql(db, File.ReadAllText(Path.Combine(Root, "App_Data/TalleLor.sql")));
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

        /// <summary>A port on 127.0.0.1 that nothing listens on.</summary>
        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        /// <summary>
        /// Runs SQL on a SQLite file as sqlite3 would, its values given as @p0, @p1, ...; returns the first
        /// column of the first row of its query, or after an insert the new row's id.
        /// </summary>
        public static object Sql(string file, string sql, params object[] values)
        {
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                using (var cmd = new System.Data.SQLite.SQLiteCommand(sql + ";\nselect last_insert_rowid()", conn))
                {
                    for (int i = 0; i < values.Length; i++)
                        cmd.Parameters.AddWithValue("@p" + i, values[i]);
                    return cmd.ExecuteScalar();
                }
            }
        }

        /// <summary>Runs Debian's aiosmtpd on 127.0.0.1:port while send mails to it; returns what it printed of the mail.</summary>
        public static string Smtp(int port, Action send)
        {
            ProcessStartInfo info = new ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:" + port);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process smtp = Process.Start(info))
            {
                try
                {
                    StringBuilder output = new StringBuilder();
                    smtp.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                    smtp.BeginOutputReadLine();
                    for (int i = 0; i < 50; i++)
                    {
                        try { using (new TcpClient("127.0.0.1", port)) break; }
                        catch (SocketException) { Thread.Sleep(100); }
                    }
                    send();
                    for (int i = 0; i < 50 && !output.ToString().Contains("END MESSAGE"); i++)
                        Thread.Sleep(100);
                    lock (output) return output.ToString();
                }
                finally
                {
                    smtp.Kill();
                }
            }
        }

        public SitePage Get(string path)
        {
            return Request("GET", path, null);
        }

        public SitePage Request(string method, string path, string form)
        {
            DateTime until = DateTime.Now.AddSeconds(120);
            while (true)
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + path);
                request.Method = method;
                request.AllowAutoRedirect = false;
                request.Proxy = null;
                request.Timeout = 120000;
                request.CookieContainer = Cookies;
                request.UserAgent = UserAgent;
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
                    SitePage page = Read((HttpWebResponse)e.Response);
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

        static SitePage Read(HttpWebResponse response)
        {
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return new SitePage { Uri = response.ResponseUri, Status = response.StatusCode, Headers = response.Headers, Body = reader.ReadToEnd() };
        }

        /// <summary>
        /// Submits the page's form as a browser would: its fields as shown (checked boxes, selected
        /// options), with the named fields (matched by the end of their name) typed over, and the button
        /// (a submit or image input, or a link's __doPostBack target, matched by the end of its name) pressed.
        /// </summary>
        public SitePage Submit(SitePage form, string button, params string[] fields)
        {
            var values = new List<KeyValuePair<string, string>>();
            foreach (Match m in Regex.Matches(form.Body, "<input [^>]*>", RegexOptions.IgnoreCase))
            {
                string name = Attr(m.Value, "name"), type = Attr(m.Value, "type").ToLowerInvariant();
                if (name == "" || ((type == "checkbox" || type == "radio") && !m.Value.Contains("checked")))
                    continue;
                if (type == "submit" || type == "image" || type == "button")
                {
                    if (button == null || !name.EndsWith(button)) continue;
                    if (type == "image") { values.Add(Pair(name + ".x", "1")); values.Add(Pair(name + ".y", "1")); continue; }
                }
                values.Add(Pair(name, type == "checkbox" && Attr(m.Value, "value") == "" ? "on" : Attr(m.Value, "value")));
            }
            foreach (Match m in Regex.Matches(form.Body, "<select [^>]*>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                Match option = Regex.Match(m.Groups[1].Value, "<option [^>]*selected[^>]*>", RegexOptions.IgnoreCase);
                if (!option.Success) option = Regex.Match(m.Groups[1].Value, "<option [^>]*>", RegexOptions.IgnoreCase);
                if (option.Success) // a list without options posts nothing
                    values.Add(Pair(Attr(m.Value, "name"), Attr(option.Value, "value")));
            }
            foreach (Match m in Regex.Matches(form.Body, "<textarea [^>]*>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                values.Add(Pair(Attr(m.Value, "name"), WebUtility.HtmlDecode(m.Groups[1].Value.TrimStart('\r', '\n'))));
            Match link = button == null ? Match.Empty : Regex.Match(form.Body, "__doPostBack\\(&#39;([^&]*" + Regex.Escape(button) + ")&#39;,&#39;([^&]*)&#39;\\)|__doPostBack\\('([^']*" + Regex.Escape(button) + ")','([^']*)'\\)");
            if (link.Success)
                for (int i = 0; i < values.Count; i++)
                    if (values[i].Key == "__EVENTTARGET" || values[i].Key == "__EVENTARGUMENT")
                        values[i] = Pair(values[i].Key, link.Groups[values[i].Key == "__EVENTTARGET" ? (link.Groups[1].Success ? 1 : 3) : (link.Groups[2].Success ? 2 : 4)].Value);
            for (int f = 0; f + 1 < fields.Length; f += 2)
            {
                int i = values.FindIndex(v => v.Key.EndsWith(fields[f]));
                if (i < 0) values.Add(Pair(fields[f], fields[f + 1])); else values[i] = Pair(values[i].Key, fields[f + 1]);
            }
            StringBuilder body = new StringBuilder();
            foreach (var v in values)
                body.Append(body.Length > 0 ? "&" : "").Append(WebUtility.UrlEncode(v.Key)).Append('=').Append(WebUtility.UrlEncode(v.Value));
            string action = WebUtility.HtmlDecode(Regex.Match(form.Body, "<form [^>]*action=\"([^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value);
            return Request("POST", new Uri(form.Uri, action).PathAndQuery, body.ToString());
        }

        static KeyValuePair<string, string> Pair(string k, string v) { return new KeyValuePair<string, string>(k, v); }

        static string Attr(string tag, string name)
        {
            return WebUtility.HtmlDecode(Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value);
        }

        /// <summary>Runs the setup wizard's Access path (admin boss/secret) as SetupWizardTests does.</summary>
        public FreshSite SetUp()
        {
            SitePage step2 = Get("/Setup/default.aspx?step=2");
            SitePage done = Submit(step2, "Button1", "adminName", "boss", "adminPassword", "secret");
            Assert.Contains("step=3", done.Headers["Location"]);
            Cookies = new CookieContainer();
            return this;
        }

        public void Dispose()
        {
            Process.Start("nginx", "-s stop -c " + Path.Combine(tmp, "nginx.conf") + " -p " + tmp).WaitForExit();
            try { mono.Kill(); } catch (Exception) { }
            mono.WaitForExit(10000);
            try { Directory.Delete(Path.GetDirectoryName(Root), true); } catch (Exception) { }
        }
    }

    /// <summary>One set-up site shared by the test classes of the collection "Shop", disposed after them.</summary>
    public class ShopFixture : IDisposable
    {
        public readonly FreshSite Site = new FreshSite().SetUp();
        public void Dispose() { Site.Dispose(); }
    }

    [CollectionDefinition("Shop")]
    public class ShopCollection : ICollectionFixture<ShopFixture> { }
}
