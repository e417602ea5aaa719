using System;
using System.Web;

namespace TalleLor.Components.Utility
{
    /// <summary>
    /// 操作Cookie的接口
    /// </summary>
    public class Cookie
    {
        /// <summary>
        /// 设置cookie的内容，如果Cookie名称不存在则新增，否则更新其值
        /// </summary>
        /// <param name="_name">Cookie名称</param>
        /// <param name="_value">要保存的值</param>
        public static void SetCookie(string _name, string _value)
        {
            SetCookie(_name, _value, true);
        }
        /// <summary>
        /// 设置cookie的值，如果Cookie名称不存在则新增，否则更新其值
        /// </summary>
        /// <param name="_name">Cookie名称</param>
        /// <param name="_key">子项名称名</param>
        /// <param name="_value">要保存的值</param>
        public static void SetCookie(string _name, string _key, string _value)
        {
            SetCookie(_name, _key, _value, false);
        }
        /// <summary>
        /// 设置cookie的内容，如果Cookie名称不存在则新增，否则更新其值
        /// </summary>
        /// <param name="_name">Cookie名称</param>
        /// <param name="_value">要保存的值</param>
        /// <param name="isEncrypy">是否加密原文</param>
        public static void SetCookie(string _name, string _value, bool isEncrypy)
        {
            // isEncrypy is always forced to false, so values are only URL-encoded and never pass
            // through Utils.Encrypt.
            isEncrypy = false;
            // URL-encoding keeps characters such as ";" "," "=" and non-ASCII text from breaking
            // the cookie header. GetCookie decodes it back.
            _value = HttpUtility.UrlEncode(_value);
            if (isEncrypy)
                _value = Utils.Encrypt(_value);
            // Without an HTTP context this overload does nothing; the other overloads dereference
            // Utils.Current unchecked.
            if (Utils.Current != null)
                Utils.Current.Response.AppendCookie(new HttpCookie(_name, _value));
        }
        /// <summary>
        /// 设置cookie的值，如果Cookie名称不存在则新增，否则更新其值
        /// </summary>
        /// <param name="_name">Cookie名称</param>
        /// <param name="_key">子项名称名</param>
        /// <param name="_value">要保存的值</param>
        /// <param name="isEncrypy">是否加密原文</param>

        public static void SetCookie(string _name, string _key, string _value, bool isEncrypy)
        {
            // Also forced to false. The sub-key value is stored URL-encoded.
            isEncrypy = false;
            _value = HttpUtility.UrlEncode(_value);
            HttpCookie ck;
            // The request cookie is updated and re-sent, so sub-keys the browser sent are kept
            // alongside the new one; a cookie already set in this response (which Mono does not show
            // among the request's cookies) keeps the sub-keys set before in this request.
            if (Array.IndexOf(Utils.Current.Response.Cookies.AllKeys, _name) >= 0)
                ck = Utils.Current.Response.Cookies.Get(_name);
            else if (Utils.Current.Request.Cookies[_name] == null)
                ck = new HttpCookie(_name);
            else
                ck = Utils.Current.Request.Cookies[_name];
            if (isEncrypy)
                ck.Values[_key] = Utils.Encrypt(_value);
            else
                ck.Values[_key] = _value;
            // Always true after the assignment above.
            if (ck.Values.Count > 0)
                Utils.Current.Response.Cookies.Set(ck);
        }

        /// <summary>
        /// 读取Cookie内容
        /// </summary>
        /// <param name="_name">Cookie名称</param>
        /// <returns>Cookie的内容</returns>
        public static string GetCookie(string _name)
        {
            // Same as GetCookie(_name, false), since the flag is overwritten.
            return GetCookie(_name, true);
        }
        /// <summary>
        /// 读取Cookie内容
        /// </summary>
        /// <param name="_name">Cookie名称</param>
        /// <param name="_key">子项名称名</param>
        /// <returns>Cookie的内容</returns>
        public static string GetCookie(string _name, string _key)
        {
            if (Utils.Current.Request.Cookies[_name] != null)
                return GetCookie(_name, _key, false);
            else
                return null;
        }

        /// <summary>
        /// 读取Cookie内容
        /// </summary>
        /// <param name="_name">Cookie名称</param>
        /// <param name="isEncrypy">是否解密</param>
        /// <returns>Cookie的内容</returns>
        public static string GetCookie(string _name, bool isEncrypy)
        {
            // Decryption is never applied; the value is only URL-decoded, mirroring SetCookie.
            isEncrypy = false;
            if (Utils.Current.Request.Cookies[_name] == null)
                return null;
            else
            {
                string str;
                if (isEncrypy)
                    str = Utils.UnEncrypt(Utils.Current.Request.Cookies[_name].Value);
                else
                    str = Utils.Current.Request.Cookies[_name].Value;
                return HttpUtility.UrlDecode(str);
            }
        }
        /// <summary>
        /// 读取Cookie内容
        /// </summary>
        /// <param name="_name">Cookie名称</param>
        /// <param name="_key">子项名称名</param>
        /// <param name="isEncrypy">是否解密</param>
        /// <returns>Cookie的内容</returns>
        public static string GetCookie(string _name, string _key, bool isEncrypy)
        {
            isEncrypy = false;
            // Returns null both when the cookie is missing and when the sub-key is missing.
            if (Utils.Current.Request.Cookies[_name] == null || Utils.Current.Request.Cookies[_name][_key] == null)
                return null;
            else
            {
                string str;
                if (isEncrypy)
                    str = Utils.UnEncrypt(Utils.Current.Request.Cookies[_name][_key]);
                else
                    str = Utils.Current.Request.Cookies[_name][_key];
                return HttpUtility.UrlDecode(str);
            }
        }

        /// <summary>
        /// 获取该cookie名称的所有key
        /// </summary>
        /// <param name="_name">cookie名称</param>
        /// <returns>得到该cookie的所有子项</returns>
        public static string[] GetCookieKey(string _name)
        {
            // Null for a missing cookie, not an empty array.
            if (Utils.Current.Request.Cookies[_name] != null)
                return Utils.Current.Request.Cookies[_name].Values.AllKeys;
            else
                return null;
        }

        /// <summary>
        /// 设置Cookie的失效时间
        /// </summary>
        /// <param name="_name">Cookie名称</param>
        /// <param name="_time">失效时间</param>
        /// <param name="_state">失效时间的类型，0为日，1为时，2为分</param>
        public static void SetCookieDateTime(string _name, int _time, int _state)
        {
            // Any _state other than 0, 1 or 2 does nothing. Reading Response.Cookies[_name]
            // creates that cookie in the response when it is not already there.
            switch (_state)
            {
                case 0:
                    Utils.Current.Response.Cookies[_name].Expires = DateTime.Now.AddDays(_time);
                    break;
                case 1:
                    Utils.Current.Response.Cookies[_name].Expires = DateTime.Now.AddHours(_time);
                    break;
                case 2:
                    Utils.Current.Response.Cookies[_name].Expires = DateTime.Now.AddMinutes(_time);
                    break;
            }
        }
        /// <summary>
        /// 删除所有cookie
        /// </summary>
        public static void ClearCookie()
        {
            // This only empties the outgoing cookie collection for this response. Cookies already
            // stored in the browser stay until they expire.
            Utils.Current.Response.Cookies.Clear();
        }
        /// <summary>
        /// 删除该名称下的cookie
        /// </summary>
        /// <param name="_name">cookie名称</param>
        public static void ClearCookie(string _name)
        {
            // An expiry in the past makes the browser drop the cookie; the indexer adds it to the
            // response if needed.
            Utils.Current.Response.Cookies[_name].Expires = DateTime.Now.AddDays(-1);
        }
        /// <summary>
        /// 移除ＣＯＯＫＩＥ的所有子ＫＥＹ,以及CookieName
        /// </summary>
        /// <param name="_name">Cookie名称</param>
        public static void RemoveCookie(string _name)
        {
            // Removes the cookie only from this response. The browser copy is not expired, unlike
            // ClearCookie(_name).
            if (Utils.Current.Response.Cookies[_name] != null)
                Utils.Current.Response.Cookies.Remove(_name);
        }

        /// <summary>
        /// 移除ＣＯＯＫＩＥ的指定的ＫＥＹ
        /// </summary>
        /// <param name="_name">Cookie名称</param>
        /// <param name="_key">Cookie子项名</param>
        public static void RemoveCookie(string _name,string _key)
        {
            if (Utils.Current.Request.Cookies[_name] != null)
            {
                if (Utils.Current.Request.Cookies[_name].Values.Count > 0)
                {
                    // When the key is the only one left, the whole cookie is expired instead of
                    // sending an empty one. The key name is not checked in that case.
                    if (Utils.Current.Request.Cookies[_name].Values.Count == 1)
                        Utils.Current.Response.Cookies[_name].Expires = DateTime.Now.AddDays(-1);
                    else
                    {
                        HttpCookie ck = Utils.Current.Request.Cookies[_name];
                        ck.Values.Remove(_key);
                        // The remaining sub-keys are sent back so the browser overwrites its copy
                        // without _key.
                        Utils.Current.Response.Cookies.Add(ck);
                    }
                }
            }
        }
    }
}
