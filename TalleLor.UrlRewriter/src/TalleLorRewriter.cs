/*
 * Maps each storefront request to a compiled page: uninstalled sites go to setup, the skin-switch
 * file sets a cookie and redirects, and a closed shop gets a notice. The request's file name is
 * then tried against the configured rewrite patterns; the first match, prefixed with the run
 * folder, goes to RewriteUrl, which joins the original query string and rewrites the context path.
 * Unmatched folder requests fall back to index.aspx.
 */
using System;
using System.Web;
using System.IO;
using System.Web.UI;
using TalleLor.Components;

using TalleLor.Components.Utility;

namespace TalleLor.UrlRewriter
{
	/// <summary>
	/// 自定义重写url类
	/// </summary>
	public class TalleLorRewriter : IHttpHandlerFactory
	{
		public virtual void ReleaseHandler(IHttpHandler handler)
		{ }

		/// <summary>
		/// 换肤
		/// </summary>
		private void SwitchSkin(HttpContext app)
		{
			string url = app.Request.QueryString["URL"];
			string skinStyle = app.Request.QueryString["Skin"];

			if (skinStyle != null)
			{
				Cookie.SetCookie(Const.CookieNames[0], skinStyle, true);
				// Only site-relative targets are followed; anything else goes to the application
				// root.
				if (IsLocalUrl(url))
					app.Response.Redirect(url);
				else
					app.Response.Redirect(app.Request.ApplicationPath);
			}
		}

		/// <summary>
		/// 判断是否为站内地址
		/// </summary>
		private static bool IsLocalUrl(string url)
		{
			if (string.IsNullOrEmpty(url))
				return false;
			// Protocol-relative forms such as "//host" or "/\host", backslash starts and leading
			// whitespace or control characters are refused.
			if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\") || char.IsWhiteSpace(url[0]) || char.IsControl(url[0]))
				return false;
			int colon = url.IndexOf(':');
			if (colon < 0)
				return true;
			int end = url.IndexOfAny(new char[] { '/', '?', '#' });
			return end >= 0 && end < colon;
		}
		
		#region IHttpHandlerFactory 成员


		/// <summary>
		/// 重写
		/// </summary>
		public virtual IHttpHandler GetHandler(HttpContext app, string requestType, string url, string pathTranslated)
		{
			//判断数据库是否被安装
			if (!TalleLor.Components.Business.Config.DataBaseIsInited())
			{
				// Redirect ends the response by default, so later steps do not run for an
				// uninstalled site.
				app.Response.Redirect("setup/");
			}

			//换肤
			if (app.Request.FilePath.Length >= TalleLor.Components.Const.SwitchSkinFileName.Length)
			{
				string filePath = app.Request.FilePath.ToLower();

				if (filePath.EndsWith(TalleLor.Components.Const.SwitchSkinFileName.ToLower()))//判断是否是皮肤切换文件
					SwitchSkin(app);
			}

			#region 检查商店是否对外开放
			//检查商店是否对外开放
			try
			{
				CheckShopIsOpening();
			}
			catch (System.Threading.ThreadAbortException)
			{
				// Response.End in CheckShopIsOpening raises ThreadAbortException; rethrowing it
				// keeps a closed-shop response from being treated as a failure.
				throw;
			}
			catch
			{
				// Any other failure in the open/closed check is taken to mean the schema is out of date,
				// and an upgrade is run.
				Components.Utils.UpdateDataBase();
			}
			#endregion
			//得到路由配置对象列表

			System.Collections.Hashtable ht = RewriteConfig.GetCurrentConfig().GetOptions();

			string filename = app.Request.Path;
            // Keeps the last segment with its slash, so "/shop/goods.aspx" becomes "/goods.aspx".
            filename = filename.Substring(filename.LastIndexOf('/'));
			//循环验证每一个路由表达式
			foreach (System.Collections.DictionaryEntry d in ht)
			{
				// Keys and values lose '~'; anchoring makes the key match the whole file name,
				// ignoring case.
				string pattern = "^" + d.Key.ToString().Replace("~", "") + "$";
				string replacement = d.Value.ToString().Replace("~", "");
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                //如果该路由表达式匹配,则按规则进行路由替换
                if (re.IsMatch(filename))
                {
                    string rewriteToUrl = re.Replace(filename, replacement);
                    string runFolder="";
                    if (Utils.CurrentRunFolder != Components.RunFolder.Root)
                    {
                        runFolder="/"+Utils.RunFolderName;
                    }
					RewriteUrl(app, runFolder+rewriteToUrl, out url, out pathTranslated);
					// Returns on the first match; Hashtable order is not fixed, so overlapping
					// patterns have no set priority.
					return PageParser.GetCompiledPageInstance(url, pathTranslated, app);
				}
			}
			//默认跳转到index.aspx页面
            
            if (url[url.Length-1]=='/')
            {
                url += "index.aspx";
                pathTranslated += "index.aspx";
            }
			return PageParser.GetCompiledPageInstance(url, pathTranslated, app);
        }

		internal static void RewriteUrl(HttpContext context, string sendToUrl, out string sendToUrlLessQString, out string filePath)
		{

			if (context.Request.QueryString.Count > 0)
			{
				if (sendToUrl.IndexOf('?') != -1)
				{
					// Url.Query begins with '?', which Substring(1) drops: target
					// "/goods.aspx?id=5" with query "?page=2" gives "/goods.aspx?id=5&page=2".
					sendToUrl = sendToUrl + "&" + context.Request.Url.Query.Substring(1);
				}
				else
				{
					sendToUrl = sendToUrl + "?" + context.Request.Url.Query.Substring(1);
				}
			}

			string stringForQueryString = string.Empty;
			sendToUrlLessQString = sendToUrl;
			// That is then split into path "/goods.aspx" and query "id=5&page=2"; a '?' at index 0
			// is not split off.
			if (sendToUrl.IndexOf('?') > 0)
			{
				sendToUrlLessQString = sendToUrl.Substring(0, sendToUrl.IndexOf('?'));
				stringForQueryString = sendToUrl.Substring(sendToUrl.IndexOf('?') + 1);
			}

			filePath = context.Server.MapPath(sendToUrlLessQString);
			context.RewritePath(sendToUrlLessQString, string.Empty, stringForQueryString);
		}

		/// <summary>
		/// 检查商店是否对外开放
		/// </summary>
		private void CheckShopIsOpening()
		{
			if (TalleLor.Components.Business.Config.DataBaseIsInited())
			{
				TalleLor.Components.Configs.OtherConfig otherConfig = new TalleLor.Components.Configs.OtherConfig();
				// Only the exact string "0" closes the shop.
				if (otherConfig.ShopOnOff == "0")
				{
					HttpContext.Current.Response.Write("<h1 align='center'>" + otherConfig.OffReason + "</h1>");
					HttpContext.Current.Response.End();
				}
			}
		}

		#endregion
	}
}
