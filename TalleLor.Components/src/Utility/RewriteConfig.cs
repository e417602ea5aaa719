/*
 * Loads URL rewrite rules from Rewrite.config and caches two tables built in one pass: item
 * KeyString to Value, and item Name to RewriteItem. The EnableRewrite setting picks the staticUrl
 * or the realUrl section. GetOptions rebuilds both tables when either cache entry is missing, and
 * RewriteItem and GetRewriteItem call it when neither the instance field nor the cache has the
 * name table. GetCurrentConfig caches one shared instance.
 */
using System.Xml;
using System.Collections;
namespace TalleLor.Components.Utility
{
	/// <summary>
	/// Summary description for RewriteConfig.
	/// </summary>
	public class RewriteConfig
	{
		/// <summary>
		/// 多个节点时候
		/// </summary>
		RewriteItem[] rewriteItems = null;
		/// <summary>
		/// 一个节点时候
		/// </summary>
		Hashtable rewriteItem = null;
		/// <summary>
		/// 缓存列表
		/// </summary>
		private static string[] CacheNames = new string[]{"GetOptionsRewrite", "GetRewriteItem_rewriteItem"};

		/// <summary>
		/// 构造
		/// </summary>
		public RewriteConfig()
		{
			GetOptions();
		}


		/// <summary>
		/// 按名称索引的RewriteItem表
		/// </summary>
		public Hashtable RewriteItem
		{
			get 
			{
				if (rewriteItem==null)
				{
					// The instance field is checked first, then the shared cache; on a miss
					// GetOptions fills the field through the setter.
					rewriteItem = (Hashtable)Cache.GetCache(CacheNames[1]);
					if (rewriteItem==null)
					{
						this.GetOptions();
					}
				}
				return rewriteItem;
			}
			set {rewriteItem = value;}
		}

		/// <summary>
		/// 清除的时候去掉
		/// </summary>
		public static void ClearCache()
		{
			// The next GetOptions call reads the file again.
			Cache.RemoveCache(CacheNames[0]);
			Cache.RemoveCache(CacheNames[1]);
		}


		/// <summary>
		/// 获取配置表，静态的是短名字，真实的是全名
		/// 因为一般短名字的规则都是相对协议一样
		/// </summary>
		public Hashtable GetOptions()
		{
			string cacheName = CacheNames[0];
			object cache = Cache.GetCache(cacheName);
			object cache1 = Cache.GetCache(CacheNames[1]);

			// Either entry missing triggers a full reload, so both tables always come from the
			// same read.
			if (cache == null || cache1==null)
			{
				XmlDocument xd = new XmlDocument();
				// A null resolver stops the loader from fetching external entities or DTDs.
				xd.XmlResolver = null;
				xd.Load(Utils.SiteRootAndPath+"Rewrite.config");
				Hashtable op= new Hashtable();
				XmlElement x;
				// Only "1" selects staticUrl; any other value selects realUrl.
				if (Business.Config.Current.BasicInfo[Business.Configs.BasicConfigNames.EnableRewrite].ToString()=="1")
				{
					x = xd["urlwriteConfig"]["staticUrl"];
				}
				else
				{
					x = xd["urlwriteConfig"]["realUrl"];
				}
				rewriteItems = new RewriteItem[x.ChildNodes.Count];
				this.RewriteItem = new Hashtable();
				for (int i=0; i<rewriteItems.Length; i++)
				{
					rewriteItems[i] = new RewriteItem(x.ChildNodes[i]);
					this.RewriteItem[rewriteItems[i].Name] = rewriteItems[i];
					// Duplicate KeyString values make Hashtable.Add throw, while a duplicate Name
					// silently replaces the earlier item.
					op.Add(rewriteItems[i].KeyString, rewriteItems[i].Value);
				}
				Cache.AddCache(CacheNames[1], this.RewriteItem, true);
				Cache.AddCache(cacheName, op, true);
				return op;
			}
			else 
			{
				// This branch leaves the instance field untouched; the RewriteItem getter loads it
				// lazily.
				return (Hashtable) cache;
			}

		}


		/// <summary>
		/// 根据name节点获取子节点表
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public RewriteItem GetRewriteItem(string name)
		{
			object obj;
			if (this.RewriteItem==null)
			{
				obj = Cache.GetCache(CacheNames[1]);
				if (obj==null)
				{
					this.GetOptions();
				}
				else
				{
					this.RewriteItem = (Hashtable)obj;
				}
			}
			obj = this.RewriteItem[name];
			// Unknown names get an empty RewriteItem, not null.
			RewriteItem ri = new RewriteItem();
			if (obj!=null)
			{
				ri = (RewriteItem) obj;
			}
			return  ri;
		}

		/// <summary>
		/// 获取当前的静态化配置list
		/// </summary>
		/// <returns></returns>
		public static RewriteConfig GetCurrentConfig()
		{
			// rewrite配置list
			string cacheName = "GetCurrentConfigRewriteConfig";
			RewriteConfig options;
			object cacheObj = Cache.GetCache(cacheName);
			if (cacheObj == null) 
			{
				options = new RewriteConfig();
				// ClearCache does not remove this entry, so the cached instance keeps its already
				// loaded name table.
				Cache.AddCache(cacheName, options,true);
			}
			else 
			{
				options = (RewriteConfig) cacheObj;
			}
			return options;
		}
	}
}
