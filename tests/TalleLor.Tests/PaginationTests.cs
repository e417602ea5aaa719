using System.IO;
using System.Web.UI;
using TalleLor.Controls;
using Xunit;

namespace TalleLor.Tests
{
    public class PaginationTests
    {
        static string Render(Control c)
        {
            var sw = new StringWriter();
            c.RenderControl(new HtmlTextWriter(sw));
            return sw.ToString();
        }

        [Fact]
        public void HyperLinkPagerLinksTheWindowAroundTheCurrentPage()
        {
            var page = new Page();
            var pager = new Pagination { ButtonType = ButtonType.HyperLink, PagingTemplate = "../list.aspx?page=$Page$", PageNumber = 5 };
            page.Controls.Add(pager);
            pager.InitPage(null, DataSourceType.OnlyCurrentPage, 10, 19, 200);
            pager.Getstr();
            pager.Getstr();
            string html = Render(pager);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(html, "共\\[200\\]条记录 第\\[19/20\\]页"));
            Assert.Contains("<a href='../list.aspx?page=15'>[15]</a>", html);
            // the drop-down's options go where the numbered links go
            Assert.Contains("initPage(20,\"../list.aspx?page=$Page$\"", html);
            Assert.Contains("<span class='Page_Current'>[19]</span>", html);
            Assert.Contains("<a href='../list.aspx?page=20'>尾页</a>", html);
            Assert.DoesNotContain("page=14'", html);
        }

        [Fact]
        public void LinkButtonPagerRaisesChangePageWithZeroBasedArgument()
        {
            var pager = new Pagination { ButtonType = ButtonType.LinkButton };
            new Page { EnableEventValidation = false }.Controls.Add(pager);
            pager.InitPage(null, DataSourceType.OnlyCurrentPage, 10, 1, 35);
            pager.Getstr();
            string arg = null;
            pager.ChangePageClick += (s, e) => arg = (string)e.CommandArgument;
            var next = (System.Web.UI.WebControls.LinkButton)pager.Controls[pager.Controls.Count - 6];
            Assert.Equal("下一页", next.Text);
            ((IPostBackEventHandler)next).RaisePostBackEvent(null);
            Assert.Equal("1", arg);
        }
    }
}
