using System;
using System.Web;

namespace TalleLor.Utility
{
    /// <summary>
    /// 缓存 (5分钟滑动过期)
    /// </summary>
    public class Cache
    {
        private static double CacheTime = 300;

        /// <summary>
        /// 加入缓存
        /// </summary>
        public static void AddCache(string key, object _value)
        {
            if (_value != null)
                HttpRuntime.Cache.Insert(key, _value, null, DateTime.MaxValue, TimeSpan.FromSeconds(CacheTime));
        }

        /// <summary>
        /// 取得缓存
        /// </summary>
        public static object GetCache(string key)
        {
            return HttpRuntime.Cache[key];
        }
    }
}
