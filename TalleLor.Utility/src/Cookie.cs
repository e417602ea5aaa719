using System.Web;

namespace TalleLor.Utility
{
    /// <summary>
    /// Cookie
    /// </summary>
    public class Cookie
    {
        /// <summary>
        /// 读取Cookie值 (不存在时为null)
        /// </summary>
        public static string GetValue(string name)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies[name];
            if (cookie == null)
                return null;
            return HttpUtility.UrlDecode(cookie.Value);
        }
    }
}
