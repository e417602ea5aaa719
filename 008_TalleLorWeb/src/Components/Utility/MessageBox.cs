using System.Web.UI;

namespace TalleLor.Components.Utility
{
	/// <summary>
	/// 页面提示框：在页面载入后弹出提示（并跳转）
	/// </summary>
	public class MessageBox
	{
		/// <summary>
		/// 弹出提示
		/// </summary>
		public static void Show(Page page, string msg)
		{
			Register(page, "alert('" + Js(msg) + "');");
		}

		/// <summary>
		/// 弹出提示后跳转到 url
		/// </summary>
		public static void ShowAndRedirect(Page page, string msg, string url)
		{
			Register(page, "alert('" + Js(msg) + "');window.location.href='" + url + "';");
		}

		/// <summary>
		/// 确认框：确定跳转到 urlYes，取消跳转到 urlNo
		/// </summary>
		public static void ShowConfirmAndRedirect(Page page, string msg, string urlYes, string urlNo)
		{
			Register(page, "if(confirm('" + Js(msg) + "')){window.location.href='" + urlYes + "';}else{window.location.href='" + urlNo + "';}");
		}

		/// <summary>
		/// 确认框：确定留在本页（重新打开），取消跳转到 url
		/// </summary>
		public static void ShowConfirmRedirect(Page page, string msg, string url)
		{
			Register(page, "if(confirm('" + Js(msg) + "')){window.location.href=window.location.href;}else{window.location.href='" + url + "';}");
		}

		private static void Register(Page page, string script)
		{
			page.ClientScript.RegisterStartupScript(typeof(MessageBox), "MessageBox", "<script type=\"text/javascript\">" + script + "</script>");
		}

		/// <summary>
		/// 提示文字放进 JavaScript 单引号字符串
		/// </summary>
		private static string Js(string msg)
		{
			return (msg + "").Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n");
		}
	}
}
