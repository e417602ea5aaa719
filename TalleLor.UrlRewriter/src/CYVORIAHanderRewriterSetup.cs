/*
 * Serves setup-area requests by compiling and returning the requested page as is, with no
 * rewriting; ReleaseHandler keeps nothing, so there is nothing to free.
 */
using System.Web;

using System.Web.UI;
namespace TalleLor.UrlRewriter
{
	/// <summary>
	/// 后台安装目录自定义重写url类
	/// </summary>
	public class CYVORIAHanderRewriterSetup : IHttpHandlerFactory
	{
		public virtual void ReleaseHandler(IHttpHandler handler)
		{ }

		#region IHttpHandlerFactory 成员
		public virtual IHttpHandler GetHandler(HttpContext app, string requestType, string url, string pathTranslated)
		{
			return PageParser.GetCompiledPageInstance(url, pathTranslated, app);
		}
		#endregion
	}
}
