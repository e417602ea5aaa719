using System.Web;
using System.Web.UI;

namespace TalleLor.Components.Utility
{
	/// <summary>
	/// 页面提示框（旧页面用）。提示与提示后转向同新页面一样由 TalleLor.Utility.MessageBox 完成。
	/// </summary>
	public class MessageBox
	{
		/// <summary>
		/// 显示提示
		/// </summary>
		public static void Show(Page page, string msg)
		{
			global::TalleLor.Utility.MessageBox.Show(page, msg);
		}

		/// <summary>
		/// 显示提示后转向
		/// </summary>
		public static void ShowAndRedirect(Page page, string msg, string url)
		{
			global::TalleLor.Utility.MessageBox.ShowAndRedirect(page, msg, url);
		}

		/// <summary>
		/// 确认框：确定转向 urlYes，取消转向 urlNo
		/// </summary>
		public static void ShowConfirmAndRedirect(Page page, string msg, string urlYes, string urlNo)
		{
			Register(page, "if(confirm('" + HttpUtility.JavaScriptStringEncode(msg) + "')){window.location.href='" + HttpUtility.JavaScriptStringEncode(urlYes)
				+ "';}else{window.location.href='" + HttpUtility.JavaScriptStringEncode(urlNo) + "';}");
		}

		/// <summary>
		/// 确认框：确定留在本页（重新打开），取消转向 url
		/// </summary>
		public static void ShowConfirmRedirect(Page page, string msg, string url)
		{
			Register(page, "if(confirm('" + HttpUtility.JavaScriptStringEncode(msg) + "')){window.location.href=window.location.href;}else{window.location.href='"
				+ HttpUtility.JavaScriptStringEncode(url) + "';}");
		}

		private static void Register(Page page, string script)
		{
			page.ClientScript.RegisterStartupScript(page.GetType(), "message", "<script type=\"text/javascript\">" + script + "</script>");
		}
	}
}
