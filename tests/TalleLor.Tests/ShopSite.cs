using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.UI;

namespace TalleLor.Tests
{
    /// <summary>
    /// A temporary copy of the web root's settings (config/*, Themes/Default/Theme.*) with a fresh
    /// SQLite database made from the shipped schema (App_Data/TalleLor.sql), as run/start.sh makes
    /// it. The process's application path points at it, so SitePath/SiteConfig/SqliteHelper find it.
    /// One per test run; call ShopSite.Ensure() before using the newer generation's data stack.
    /// </summary>
    public static class ShopSite
    {
        static readonly object gate = new object();
        static string root;

        public static string WebRoot
        {
            get { return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ShopSite).Assembly.Location), "../../../TalleLor.Web/src")); }
        }

        public static string Ensure()
        {
            lock (gate)
            {
                if (root != null)
                    return root;
                RemoveLeftOvers();
                string dir = Path.Combine(Path.GetTempPath(), "tallelor-site-" + Process.GetCurrentProcess().Id + "-" + Guid.NewGuid().ToString("N"));
                Copy("config/TalleLor.Config", dir);
                Copy("config/Email.Config", dir);
                Copy("config/Image.Config", dir);
                Copy("config/Service.Config", dir);
                Copy("config/Shop.Config", dir);
                Copy("Themes/Default/Theme.Config", dir);
                Copy("Themes/Default/Theme.xml", dir);
                AppDomain.CurrentDomain.SetData(".appPath", dir + "/");
                // the site runs at the root: Mono's Page, HttpCookie and Response.Redirect read the web
                // configuration of the request's path, which needs the application's virtual path
                AppDomain.CurrentDomain.SetData(".appVPath", "/");
                string db = Path.Combine(dir, TalleLor.Config.SiteConfig.GetDataPath);
                Directory.CreateDirectory(Path.GetDirectoryName(db));
                FreshSite.Sql(db, File.ReadAllText(Path.Combine(WebRoot, "App_Data/TalleLor.sql")));
                return root = dir;
            }
        }

        /// <summary>
        /// The sites of earlier runs whose process has ended (the runner ends without ProcessExit).
        /// </summary>
        static void RemoveLeftOvers()
        {
            foreach (string old in Directory.GetDirectories(Path.GetTempPath(), "tallelor-site-*"))
            {
                string[] parts = Path.GetFileName(old).Split('-');
                int pid;
                if (parts.Length == 4 && int.TryParse(parts[2], out pid) && !Directory.Exists("/proc/" + pid))
                {
                    try { Directory.Delete(old, true); } catch (IOException) { }
                }
            }
        }

        static void Copy(string file, string dir)
        {
            string target = Path.Combine(dir, file);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(Path.Combine(WebRoot, file), target);
        }
    }

    /// <summary>
    /// A screen's code-behind class (page or user control) run in the test process as a click on it runs:
    /// on the request the test made current (BllTests.Visit), with the controls its markup would make
    /// given by field name, its handler called.
    /// </summary>
    public static class Screen
    {
        public static T With<T>(T screen, params object[] controls) where T : Control
        {
            Page page = screen as Page ?? new Page();
            typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
            screen.Page = page;
            for (int i = 0; i < controls.Length; i += 2)
            {
                Field(screen, (string)controls[i]).SetValue(screen, controls[i + 1]);
                if (controls[i + 1] is Control)
                    screen.Controls.Add((Control)controls[i + 1]);
            }
            return screen;
        }

        public static object Call(object screen, string method, params object[] args)
        {
            return screen.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(screen, args);
        }

        public static object Get(object screen, string field)
        {
            return Field(screen, field).GetValue(screen);
        }

        static FieldInfo Field(object screen, string name)
        {
            for (Type t = screen.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null)
                    return f;
            }
        }
    }
}
