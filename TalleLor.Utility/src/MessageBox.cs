using System.Web;
using System.Web.UI;

namespace TalleLor.Utility
{
    /// <summary>
    /// 页面提示框
    /// </summary>
    public class MessageBox
    {
        /// <summary>
        /// 显示提示
        /// </summary>
        public static void Show(Page page, string msg)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "message",
                "<script type=\"text/javascript\">alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');</script>");
        }

        /// <summary>
        /// 显示提示后转向
        /// </summary>
        public static void ShowAndRedirect(Page page, string msg, string url)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "message",
                "<script type=\"text/javascript\">alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');window.location.href='"
                + HttpUtility.JavaScriptStringEncode(url.StartsWith("~") ? page.ResolveUrl(url) : url) + "';</script>");
        }
    }
}
