/*
 * Static helpers over the ASP.NET HttpRuntime cache and the per-request Items collection. Every
 * key is prefixed with CacheKey, a timestamp string captured once when the class is first
 * initialized, so entries stored under an earlier prefix are not found after the type is
 * initialized again. Each AddCache overload leads into the four-argument version, which stores
 * non-null values with a sliding expiration of 300 seconds unless another time is given.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;
namespace TalleLor.Components.Utility
{
    /// <summary>
    /// 缓存机制，尽量取名唯一，且不要包含_和=这两个字符
    /// </summary>
    public class Cache
    {
        /// <summary>
        /// 缓存文件的更新
        /// </summary>
        private static double CacheTime = 300;//设置为5分钟

        /// <summary>
        /// 加上时间格式，尽量避免和其它网站的俩存冲破
        /// </summary>
        private static string CacheKey = DateTime.Now.ToString();

        /// <summary>
        /// 加入缓存参数
        /// </summary>
        public static void AddCache(string key, object _value)
        {
            AddCache(key, _value, false); 
        }

        /// <summary>
        /// 加入缓存参数
        /// </summary>
        public static void AddCache(string key, object _value,bool isDebug)
        {
            AddCache(key, _value, CacheTime, isDebug);
        }

        /// <summary>
        /// 加入缓存参数
        /// </summary>
        public static void AddCache(string key, object _value,double _time,bool isDebug)
        {
            // Caching is skipped only when isDebug is passed and debugging is enabled for the
            // current context.
            if (isDebug)//调试模式下不加入缓存
            {
                if (Utils.Current != null && Utils.Current.IsDebuggingEnabled)
                {
                    return;//不加入缓存
                }
            }
            // Null values are never stored, so a null from GetCache always means there was no
            // entry.
            if (_value != null)
            {
                // DateTime.MaxValue means no absolute expiry, which lets the sliding expiration
                // apply. Insert replaces any existing entry under the same key.
                HttpRuntime.Cache.Insert(CacheKey +key, _value, null, DateTime.MaxValue, TimeSpan.FromSeconds(_time));
            }
        }
        
        /// <summary>
        /// 加入缓存参数
        /// </summary>
        public static void AddCache(string key, object _value, double _time)
        {
            AddCache(key, _value, _time, false);
        }

        /// <summary>
        /// 取得缓存
        /// </summary>
        public static object GetCache(string key)
        {
            // Applies the same prefix as AddCache, so callers pass the bare key.
            key = CacheKey + key;
            return HttpRuntime.Cache[key];
        }

        /// <summary>
        /// 清除缓存
        /// </summary>
        public static void RemoveCache(string key)
        {
            key = CacheKey + key;
            if (Utils.Current != null) Utils.Current.Cache.Remove(key);
            HttpRuntime.Cache.Remove(key);
        }

        /// <summary>
        /// 取得缓存
        /// </summary>
        public static System.Web.Caching.Cache Caches
        {
            get
            {
                return HttpRuntime.Cache;
            }
        }

        /// <summary>
        /// 当前缓存
        /// </summary>
        public static void AddCurrent(string key, object _value)
        {
            // Items lives for a single request, so these values do not carry over to other
            // requests.
            Utils.Current.Items[CacheKey + key] = _value;
        }

        /// <summary>
        /// 当前缓存
        /// </summary>
        public static object GetCurrent(string key)
        {
            return Utils.Current.Items[CacheKey + key];
        } 
    }
}
