/*
 * Serves admin-area requests by compiling and returning the page at the requested url and physical
 * path unchanged; ReleaseHandler keeps nothing to free.
 */
using System.Web;
using System.Web.SessionState;

using System.Web.UI;
namespace TalleLor.UrlRewriter
{
	/// <summary>
	/// 后台自定义重写url类
	/// </summary>
	public class TalleLorRewriteAdmin : IHttpHandlerFactory
	{
		public virtual void ReleaseHandler(IHttpHandler handler)
		{ }

		#region IHttpHandlerFactory 成员
		public virtual IHttpHandler GetHandler(HttpContext app, string requestType, string url, string pathTranslated)
		{
			//判断数据库是否被安装
			if (!TalleLor.Components.Business.Config.DataBaseIsInited())
			{
			}

			// No rewrite rules are applied here, unlike the storefront factory.
			return PageParser.GetCompiledPageInstance(url, pathTranslated, app);
		}
		#endregion
	}
}
