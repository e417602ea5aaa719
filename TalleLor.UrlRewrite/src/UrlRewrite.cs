using System;
using System.Web;
using System.Collections;
using System.Text.RegularExpressions;
using System.Web.UI;

namespace TalleLor.UrlRewrite
{
	public class HandlerRewrite: IHttpHandlerFactory
	{
		private Hashtable ht;
		public HandlerRewrite()
		{
			ht=new Hashtable();
		}

		#region IHttpHandlerFactory 成员

		/// <summary>
		/// 获取处理程序。
		/// </summary>
		/// <param name="context">当前的请求。</param>
		/// <param name="requestType">Get 或 Post。</param>
		/// <param name="url">请求的 URI。</param>
		/// <param name="pathTranslated">请求所标识资源的物理路径。</param>
		/// <returns>接口。</returns>
		public virtual IHttpHandler GetHandler(HttpContext context,string requestType, string url, string pathTranslated)
		{
			string sendToUrl="";
			//确定重写格式
			string rewriteFormat="";
			string physicalPath="";
			string formatString;
			string sendToUrlLessQString="";

			//获取url
			string rawUrl=url;
			physicalPath = pathTranslated;

			// get the Rewrite urls from the RewriteConfiguration class
			this.ht=RewriteConfiguration.GetRules();

			// Hashtable order is not fixed, so when several patterns match a URL, which one wins
			// is not defined.
			foreach(System.Collections.DictionaryEntry de in this.ht)
			{
				// Keys are anchored at both ends, so a pattern must match the whole URL, ignoring
				// case.
				rewriteFormat = "^"+de.Key.ToString().Replace("~","")+"$";
				formatString = de.Value.ToString().Replace("~","");
				Regex re = new Regex(rewriteFormat,RegexOptions.IgnoreCase);

				//如果匹配
				if(re.IsMatch(url))
				{
					// set the new url
					sendToUrl = re.Replace(rawUrl,formatString);

					//重写url
					RewriteConfiguration.RewriteUrl(context,sendToUrl,out sendToUrlLessQString,out physicalPath);
					// The page is compiled from the rewritten path, not the requested one.
					return PageParser.GetCompiledPageInstance(sendToUrlLessQString,physicalPath,context);
				}
			}

			// With no matching rule the requested page is served unchanged.
			return PageParser.GetCompiledPageInstance(url,physicalPath,context);
		}

		/// <summary>
		/// 释放处理程序。
		/// </summary>
		/// <param name="handler">接口。</param>
		public virtual void ReleaseHandler(IHttpHandler handler)
		{
		}

		#endregion
	}
	//定义页面基类
    public class PageBase : Page 
    { 
        public PageBase() : base() {} 
        protected override void Render( System.Web.UI.HtmlTextWriter writer ) 
        { 
            // set the writer to our own writer 
			if(writer is Html32TextWriter)
			{
				writer = new ToHtml32TextWriter( writer );
			}
			else
			{
				writer = new ToHtmlTextWriter( writer );
			}
			
            // let the rendering occur with our own writer 
            base.Render( writer ); 
        } 
    } 
}
