/*
 * Loads URL rewrite rules from an XML file into a Hashtable cached under "urlrewrite", and
 * rewrites a request to a target path and query string. GetRules reads the file only when the
 * cache is empty, and RewriteUrl applies one resolved target to the current HttpContext. The two
 * writer classes read the request's RawUrl when they are constructed. They then substitute it for
 * any form "action" attribute they render.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Collections;
using System.Xml;
using TalleLor.Config;

namespace TalleLor.UrlRewrite
{
	public class RewriteConfiguration
	{
		public RewriteConfiguration()
		{
		}

		/// <summary>
		/// Parse errors, or a duplicate key thrown by Hashtable.Add, are written to the response
		/// and the response is ended, so nothing is cached.
		/// </summary>
		public static Hashtable GetRules()
		{
			// get the cache object
			object cache = HttpRuntime.Cache["urlrewrite"];
			// create the Hashtable for the rules
			Hashtable htRules = new Hashtable();
			
			if (cache!=null)
			{
				htRules = (Hashtable)cache;
			}
			else
			{
				try 
				{
					XmlTextReader r = new XmlTextReader(System.Web.HttpContext.Current.Server.MapPath("~/config/Rules.config"));
					// A null resolver stops the reader from fetching external DTDs or entities.
					r.XmlResolver = null;
					while (r.Read())
					{
						if (r.GetAttribute("key") != null)
						{
							// If the theme is "blue", a value "~/a.aspx" becomes
							// "~/themes/blue/a.aspx".
							htRules.Add(r.GetAttribute("key"),r.GetAttribute("value").Replace("~/","~/themes/" + SiteConfig.GetTheme+"/"));
						}
					}
					r.Close();
					// put the Hashtable in the cache for 30 minutes
					HttpRuntime.Cache.Insert("urlrewrite",htRules,null,DateTime.MaxValue, TimeSpan.FromSeconds(1800));
				}
				catch (Exception e)
				{
					HttpContext.Current.Response.Write(e.Message);
					HttpContext.Current.Response.End();
				}
			}

			return htRules;
		}
		/// <summary>
		/// 重写URL
		/// </summary>
		public static void RewriteUrl(HttpContext context, string sendToUrl, out string sendToUrlLessQString, out string filePath)
		{
			if(context.Request.QueryString.Count>0)
			{
				// A target of "a.aspx?id=1" with an incoming query of "p=2" becomes
				// "a.aspx?id=1&p=2".
				if(sendToUrl.IndexOf('?')!=-1)
				{
					sendToUrl=sendToUrl+"&"+context.Request.QueryString.ToString();
				}
				else
				{
					sendToUrl=sendToUrl+"?"+context.Request.QueryString.ToString();
				}
			}
			string newQueryString=string.Empty;

			// get the physical path and query string separated from the sendToUrl
			sendToUrlLessQString = sendToUrl;
			// A '?' at index 0 fails this test, so the whole string stays as the path.
			if(sendToUrl.IndexOf('?')>0)
			{
				sendToUrlLessQString = sendToUrl.Substring(0,sendToUrl.IndexOf('?'));
				newQueryString = sendToUrl.Substring(sendToUrl.IndexOf('?')+1);
			}

			// get the physical path of sendToUrlLessQString
			filePath = context.Server.MapPath(sendToUrlLessQString);

			// rewrite the path
			context.RewritePath(sendToUrlLessQString,string.Empty,newQueryString);
		}
	}
	internal class ToHtml32TextWriter : System.Web.UI.Html32TextWriter
	{
		private string url;
		public ToHtml32TextWriter(System.IO.TextWriter writer) : base( writer )
		{
			url = HttpContext.Current.Request.RawUrl; 
		}    
 
		public override void WriteAttribute(string name, string value, bool fEncode)
		{
			// The name is compared case-insensitively, so "ACTION" is replaced too.
			if (url != null && String.Compare(name, "action", true) == 0)
				value = url;    
 
			base.WriteAttribute (name, value, fEncode);
		}
	}

	/// <summary>
	/// rewrite form's action field
	/// </summary>
	internal class ToHtmlTextWriter : System.Web.UI.HtmlTextWriter
	{
		private string url;
		public ToHtmlTextWriter(System.IO.TextWriter writer) : base( writer )
		{
			url = HttpContext.Current.Request.RawUrl; 
		}    
 
		public override void WriteAttribute(string name, string value, bool fEncode)
		{
			if (url != null && String.Compare(name, "action", true) == 0)
				value = url;    
 
			base.WriteAttribute (name, value, fEncode);
		}
	}
}
