using System;
using System.Reflection;
using System.IO;
using System.Collections;

namespace TalleLor.Components.Utility
{
	/// <summary>
	/// 过程源文件
	/// </summary>
	public class Source
	{        
        #region "获取通用代码和子过程"
		private static string splitStr="|||";

        /// <summary>
        /// 获取自定义的资源
        /// </summary>
        /// <param name="nameSpace">要得到的程序集名称</param>
        /// <returns></returns>
        public static string[] GetSource(string nameSpace)
        {
            string[] resStrs=null;
            System.IO.StreamReader sdr=null;
            try
            {
                // GetManifestResourceStream returns null for an unknown name, which makes the
                // StreamReader constructor throw; the catch only rethrows, so the caller gets that
                // exception.
                sdr = new System.IO.StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(nameSpace), Utils.CurrentEncoding);
            }
            catch
            {
                throw;
            }
            if (sdr != null)
            {
                string resStr = sdr.ReadToEnd();
                sdr.Close();
                // Removes the line break in front of each separator, so a snippet does not end
                // with "\r\n" after the split.
                resStr=resStr.Replace("\r\n|||","|||").Replace("\r\n||","||"); //去回车换行后会变为|||符号，有些没法变，所以多处理下
                // Comments are removed before splitting, so a separator written inside a comment
                // disappears with it.
                resStrs = Utils.Split(FilteComment(resStr), splitStr);
            }

            return resStrs;
        }

        /// <summary>
        ///  获取公共代码主体
        /// </summary>
        public static string[] GetConfig()
        {
            string[] res = GetSource("TalleLor.Components.Config.txt");
            return res;
        }

        #endregion

        #region "获取JS"

        /// <summary>
        /// 获取JS代码主体
        /// </summary>
        public static string[] GetJs()
        {
            string[] res= GetSource("TalleLor.Components.JsFunction.txt");
            return res;
        }

        /// <summary>
        /// 缓存用到的字符
        /// </summary>
        private static string GetJsForHashTableSN = "GetJsForHashTable";

        /// <summary>
        /// HashTable对象用到的字符
        /// </summary>
        private static string JSFunctionLocation = "TalleLor.Components.Utility.JSFunction";
        
        /// <summary>
        /// 获取JS代码，存储在HashTable中
        /// </summary>
        public static Hashtable GetJsForHashTable()
        {
            return GetJsForHashTableForPrivate();
        }


        /// <summary>
        /// 获取JS代码，存储在HashTable中
        /// </summary>
        private static Hashtable GetJsForHashTableForPrivate()
        {
            Hashtable ht = null;
            // The table is cached under Cache's prefix and is rebuilt after 300 seconds without a
            // read.
            object cho = Cache.GetCache(GetJsForHashTableSN);
            if (cho == null)
            {
                string[] jsStrs = GetJs();
                ht = new Hashtable();
                // If jsStrs is null, an empty table is built and cached.
                if (jsStrs != null)
                {
                    int i = 0;
                    // Enum.GetValues returns values in order of their numeric value, and the i-th
                    // value gets the i-th snippet. For example, the third value gets jsStrs[2];
                    // enum values beyond the snippet count get "", and extra snippets are ignored.
                    foreach (JSFunction js in Enum.GetValues(Type.GetType(JSFunctionLocation)))
                    {
                        string jsStr = "";
                        if (i < jsStrs.Length)
                        {
                            jsStr = jsStrs[i];
                        }
                        ht[js] = jsStr;
                        i++;
                    }
                }
                cho = ht;
                Cache.AddCache(GetJsForHashTableSN, cho);
            }
            // ht is only null when the table came from the cache.
            if (ht == null) ht = (Hashtable)cho;
            return ht;
        }

        #endregion


        /// <summary>
        /// 允许带反斜杠的注释
        /// </summary>
        ///<example>匹配/**//**/的正则表达式,允许带反斜杠的注释</example>
        public static string FilteComment(string input)
        {
            return System.Text.RegularExpressions.Regex.Replace(input, @"/\*[^\*/]{0,}\*/", "");
        }
	}
}
