using System;
using System.Collections;
using System.Web;

using TalleLor.Components.Business.Configs;

namespace TalleLor.Components.Configs
{
	/// <summary>
	/// 缓存设置：Config.CacheConfig 中以逗号分隔的 "名称=0|1" 项，未列出的缓存为开启
	/// </summary>
	public class CacheConfig : BaseConfig
	{
		private Hashtable settings = new Hashtable();

		public CacheConfig()
		{
			InitConfig();
			string str = config.CacheConfig;
			if (str == null)
				return;
			foreach (string item in str.Split(','))
			{
				string[] kv = item.Split('=');
				if (kv.Length == 2)
					settings[kv[0].Trim()] = kv[1].Trim();
			}
		}

		/// <summary>
		/// 该缓存是否开启
		/// </summary>
		public bool CheckCache(string cacheName)
		{
			return settings[cacheName] as string != "0";
		}

		/// <summary>
		/// 当前缓存中的项
		/// </summary>
		public object GetCache()
		{
			ArrayList list = new ArrayList();
			IDictionaryEnumerator en = HttpRuntime.Cache.GetEnumerator();
			while (en.MoveNext())
			{
				CachedItem ci = new CachedItem();
				ci.CacheKey = en.Key.ToString();
				ci.CacheType = en.Value == null ? "" : en.Value.GetType().Name;
				list.Add(ci);
			}
			return list;
		}

		/// <summary>
		/// 一个缓存项
		/// </summary>
		public class CachedItem
		{
			private string cacheKey = string.Empty;
			private string cacheType = string.Empty;

			public string CacheKey
			{
				get { return cacheKey; }
				set { cacheKey = value; }
			}

			public string CacheType
			{
				get { return cacheType; }
				set { cacheType = value; }
			}
		}
	}
}
