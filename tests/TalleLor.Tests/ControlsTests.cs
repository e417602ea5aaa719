using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.Controls;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// Runs a Page through its whole lifecycle (Page.ProcessRequest) for a GET, or for a postback of
    /// the previous response's hidden fields plus some fields and an optional file, as a browser would.
    /// The application is "/" at the shared test site (ShopSite).
    /// </summary>
    static class WebFormsRunner
    {
        sealed class Request : SimpleWorkerRequest
        {
            readonly byte[] body;
            readonly string contentType;
            readonly string dir;

            public Request(string dir, string query, TextWriter output, byte[] body, string contentType)
                : base("/", dir, "Admin/Test.aspx", query, output)
            {
                this.dir = dir;
                this.body = body;
                this.contentType = contentType;
            }

            public override string GetHttpVerbName() { return body == null ? "GET" : "POST"; }
            public override string MapPath(string virtualPath) { return Path.Combine(dir, virtualPath.TrimStart('/')); }
            public override byte[] GetPreloadedEntityBody() { return body; }
            public override int GetPreloadedEntityBodyLength() { return body == null ? 0 : body.Length; }
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }

            public override string GetKnownRequestHeader(int index)
            {
                if (body != null && index == HeaderContentType) return contentType;
                if (body != null && index == HeaderContentLength) return body.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }
        }

        public static string AppDir
        {
            get
            {
                return ShopSite.Ensure() + "/";
            }
        }

        public static string Get(Page page, string query)
        {
            return Run(page, query, null, null);
        }

        /// <summary>Posts back the hidden fields of <paramref name="previous"/> with the given fields (name, value, ...).</summary>
        public static string Post(Page page, string previous, string fileField, string fileName, byte[] file, params string[] fields)
        {
            const string boundary = "----TalleLorTest";
            MemoryStream body = new MemoryStream();
            List<string> all = new List<string>();
            foreach (Match m in Regex.Matches(previous, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                all.Add(m.Groups[1].Value);
                all.Add(HttpUtility.HtmlDecode(m.Groups[2].Value));
            }
            all.AddRange(fields);
            for (int i = 0; i < all.Count; i += 2)
                Write(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + all[i] + "\"\r\n\r\n" + all[i + 1] + "\r\n");
            if (fileField != null)
            {
                Write(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                body.Write(file, 0, file.Length);
                Write(body, "\r\n");
            }
            Write(body, "--" + boundary + "--\r\n");
            return Run(page, "", body.ToArray(), "multipart/form-data; boundary=" + boundary);
        }

        static void Write(Stream s, string text)
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            s.Write(b, 0, b.Length);
        }

        static string Run(Page page, string query, byte[] body, string contentType)
        {
            StringWriter output = new StringWriter();
            HttpContext context = new HttpContext(new Request(AppDir, query, output, body, contentType));
            // Mono's HttpRequest then takes its form as already checked
            if (page is IUnvalidatedForm)
                typeof(HttpRequest).GetField("checked_form", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(context.Request, true);
            HttpContext.Current = context;
            try
            {
                page.ProcessRequest(context);
                context.Response.Flush();
            }
            finally
            {
                HttpContext.Current = null;
            }
            return output.ToString();
        }
    }

    /// <summary>A page that takes HTML from its form, as the site's editor pages do with request validation off.</summary>
    interface IUnvalidatedForm
    {
    }

    public class ControlsTests
    {
        /// <summary>A page whose controls are made in OnInit, as markup would declare them.</summary>
        internal class TestPage : Page
        {
            public readonly HtmlForm Form1 = new HtmlForm { ID = "form1" };

            protected override void OnInit(EventArgs e)
            {
                Controls.Add(Form1);
                base.OnInit(e);
            }

            public T Add<T>(T control) where T : Control
            {
                Form1.Controls.Add(control);
                return control;
            }
        }

        /// <summary>As the admin edit forms: validated text boxes and a Submit that saves and keeps its EditId.</summary>
        class FormPage : TestPage
        {
            public TextBox Email, QQ, PassWord, LUserName;
            public Validate VEmail, VQQ, VPassWord, VLUserName;
            public Submit Save;
            public WebSubmit Login;
            public string Saved, LoggedIn;

            protected override void OnInit(EventArgs e)
            {
                base.OnInit(e);
                Email = Add(new TextBox { ID = "Email" });
                VEmail = Add(new Validate { ID = "VEmail", ControlToValidate = "Email", ValidationExpression = @"\w+@\w+(\.\w+)+", ErrorMessage = "bad email", ValidationGroup = "Save" });
                QQ = Add(new TextBox { ID = "QQ" });
                VQQ = Add(new Validate { ID = "VQQ", ControlToValidate = "QQ", ValidationExpression = @"\d+", AllowEmpty = true, ErrorMessage = "bad qq", ValidationGroup = "Save" });
                PassWord = Add(new TextBox { ID = "PassWord" });
                VPassWord = Add(new Validate { ID = "VPassWord", ControlToValidate = "PassWord", ErrorMessage = "need password", ValidationGroup = "Save" });
                Save = Add(new Submit { ID = "Save", Text = "Save", ValidationGroup = "Save" });
                Save.Click += (s, a) => Saved = Email.Text + "/" + Save.EditId;
                LUserName = Add(new TextBox { ID = "LUserName" });
                VLUserName = Add(new Validate { ID = "VLUserName", ControlToValidate = "LUserName", ErrorMessage = "need user", ValidationGroup = "Login" });
                Login = Add(new WebSubmit { ID = "Login", Text = "Login", ValidationGroup = "Login" });
                Login.Click += (s, a) => LoggedIn = LUserName.Text;
            }

            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                // editing an existing record: the password may stay empty (as UserAdd hides VPassWord)
                VPassWord.Visible = false;
                if (!IsPostBack)
                    Save.EditId = 7;
            }
        }

        static string Shown(string html, string id)
        {
            Match m = Regex.Match(html, "<span id=\"" + id + "\"([^>]*)>");
            Assert.True(m.Success, id);
            return m.Groups[1].Value.Contains("display:none") ? "hidden" : "shown";
        }

        [Fact]
        public void SubmitSavesOnlyWhenItsValidatorsPass()
        {
            string form = WebFormsRunner.Get(new FormPage(), "");
            Assert.Contains("function PageIsValid()", form);
            Assert.Contains("'Email','VEmail'", form);
            Assert.Equal("hidden", Shown(form, "VEmail"));

            FormPage page = new FormPage();
            string html = WebFormsRunner.Post(page, form, null, null, null, "Email", "", "QQ", "", "LUserName", "", "Save", "Save");
            Assert.Null(page.Saved);
            Assert.Equal("shown", Shown(html, "VEmail"));
            Assert.Contains("bad email", html);

            page = new FormPage();
            html = WebFormsRunner.Post(page, form, null, null, null, "Email", "a@b.cn", "QQ", "x1", "LUserName", "", "Save", "Save");
            Assert.Null(page.Saved);
            Assert.Equal("hidden", Shown(html, "VEmail"));
            Assert.Equal("shown", Shown(html, "VQQ"));

            page = new FormPage();
            html = WebFormsRunner.Post(page, form, null, null, null, "Email", "a@b.cn", "QQ", "", "LUserName", "", "Save", "Save");
            Assert.Equal("a@b.cn/7", page.Saved);
            Assert.Equal("hidden", Shown(html, "VEmail"));

            // the other form's button checks only its own group
            page = new FormPage();
            WebFormsRunner.Post(page, form, null, null, null, "Email", "", "QQ", "", "LUserName", "tom", "Login", "Login");
            Assert.Equal("tom", page.LoggedIn);
            Assert.Null(page.Saved);
        }

        class UploadPage : TestPage
        {
            public UpLoadImg Logo;
            public string Saved;

            protected override void OnInit(EventArgs e)
            {
                base.OnInit(e);
                Logo = Add(new UpLoadImg { ID = "Logo" });
                Submit save = Add(new Submit { ID = "Save", Text = "Save" });
                save.Click += (s, a) => Saved = Logo.Text;
            }
        }

        [Fact]
        public void UpLoadImgSavesThePostedImageUnderItsRootPathAndGivesItsUrl()
        {
            string form = WebFormsRunner.Get(new UploadPage(), "");
            Assert.Contains("enctype=\"multipart/form-data\"", form);
            Assert.Contains("<input type=\"file\" name=\"Logo$File\"", form);

            byte[] image = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
            UploadPage page = new UploadPage();
            WebFormsRunner.Post(page, form, "Logo$File", @"C:\pics\logo.PNG", image, "Logo", "/old.gif", "Save", "Save");
            Assert.Matches("^/UploadFile/[0-9]{17}\\.png$", page.Saved);
            string saved = Path.Combine(WebFormsRunner.AppDir, page.Saved.TrimStart('/'));
            Assert.Equal(image, File.ReadAllBytes(saved));
            File.Delete(saved);

            // no image chosen, or a file that is not an image: the typed address stays
            page = new UploadPage();
            WebFormsRunner.Post(page, form, "Logo$File", "shell.aspx", image, "Logo", "/old.gif", "Save", "Save");
            Assert.Equal("/old.gif", page.Saved);
            Assert.False(File.Exists(Path.Combine(WebFormsRunner.AppDir, "UploadFile/shell.aspx")));
        }

        class EditorPage : TestPage, IUnvalidatedForm
        {
            public HtmlEditor Body;
            public string Saved;

            protected override void OnInit(EventArgs e)
            {
                base.OnInit(e);
                Body = Add(new HtmlEditor { ID = "Body" });
                Submit save = Add(new Submit { ID = "Save", Text = "Save" });
                save.Click += (s, a) => Saved = Body.Text;
            }

            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                if (IsPostBack) return;
                Body.Text = "<p>old body</p>";
            }
        }

        [Fact]
        public void HtmlEditorShowsItsTextAndReturnsThePostedText()
        {
            string form = WebFormsRunner.Get(new EditorPage(), "");
            Assert.Contains("name=\"Body\"", form);
            Assert.Contains("&lt;p&gt;old body&lt;/p&gt;</textarea>", form);
            // the table bar's Chinese titles name the side that each button inserts on
            Assert.Matches("_InsertTableRowAfter\"[^>]*>\\s*<img [^>]*title=\"行后插入一行\"", form);
            Assert.Matches("_InsertTableColumnBefore\"[^>]*>\\s*<img [^>]*title=\"列前插入一列\"", form);
            // the editor's scripts, from an admin page with the default Location "..", are in the web root
            MatchCollection scripts = Regex.Matches(form, "src=\"\\.\\./(Editor/Images/FTB-[A-Za-z]+\\.js)\"");
            Assert.Equal(4, scripts.Count);
            foreach (Match m in scripts)
                Assert.True(File.Exists(Path.Combine(ShopSite.WebRoot, m.Groups[1].Value)), m.Groups[1].Value);

            EditorPage page = new EditorPage();
            WebFormsRunner.Post(page, form, null, null, null, "Body", "<p>new body</p>", "Save", "Save");
            Assert.Equal("<p>new body</p>", page.Saved);
        }
    }
}
