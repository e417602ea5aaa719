using System;
using System.IO;
using System.Web;

namespace TalleLor.Utility
{
    /// <summary>
    /// 站点路径
    /// </summary>
    public class SitePath
    {
        /// <summary>
        /// 当前请求
        /// </summary>
        public static HttpContext Current
        {
            get { return HttpContext.Current; }
        }

        /// <summary>
        /// 站点物理根路径 (以路径分隔符结尾)
        /// </summary>
        public static string GetCurrentPath()
        {
            string path = HttpRuntime.AppDomainAppPath;
            if (string.IsNullOrEmpty(path))
                path = AppDomain.CurrentDomain.BaseDirectory;
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()) && !path.EndsWith("\\"))
                path += Path.DirectorySeparatorChar;
            return path;
        }

        /// <summary>
        /// 站点域名, 如 http://host[:port]
        /// </summary>
        public static string GetDomain()
        {
            Uri url = Current.Request.Url;
            return url.Scheme + "://" + url.Authority;
        }

        /// <summary>
        /// 客户端IP
        /// </summary>
        public static string UserHostAddress
        {
            get { return Current.Request.UserHostAddress; }
        }
    }
}
