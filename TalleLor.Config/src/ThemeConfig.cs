/*
 * Manages site themes, where each theme is a folder under Themes holding a Theme.Config and a
 * Theme.xml. GetInfo and Save handle the Theme.Config files. GetValue reads values from the
 * Theme.xml of the theme set in SiteConfig and caches the parsed table, and GetMoneySign builds on
 * GetValue.
 */
#region 
using System;
using System.Collections;
using System.Collections.Generic;
using TalleLor.Utility;
using TalleLor.Model;

#endregion

namespace TalleLor.Config
{
    /// <summary>
    /// 模版配置
    /// </summary>
    public class ThemeConfig
    {
        private string key = "ThemeConfigInfo";

        /// <summary>
        /// 获取配置文件
        /// </summary>
        /// <returns>模板配置列表</returns>
        public static IList<ThemeInfo> GetInfo()
        {
            IList<ThemeInfo> tcInfo = new List<ThemeInfo>();

            string[] str = Files.GetFolders(SitePath.GetCurrentPath() + "Themes");
            foreach (string temp in str)
            {
                // An empty Themes folder yields an empty list.
                tcInfo.Add((ThemeInfo)SerializableHelper.Load(typeof(ThemeInfo), temp + "\\"
                    + "Theme.Config"));
            }

            return tcInfo;

        }
        /// <summary>
        /// 保存模板设置
        /// </summary>
        /// <param name="sci">配置内容</param>
        public static void Save(ThemeInfo sci, string path)
        {
            SerializableHelper.Save(sci, SitePath.GetCurrentPath() + "Themes\\" + path + "\\" + "Theme.Config");
        }


        /// <summary>
        /// 获取模板内容
        /// </summary>
        /// <param name="key">关键词</param>
        /// <returns>配置值</returns>
        public static string GetValue(string key)
        {

            Hashtable hashXML;
            // The cache entry is stored under the lookup key itself, so each distinct key holds
            // its own copy of the whole table.
            object obj = Utility.Cache.GetCache(key);
            if (obj != null)
            {
                hashXML = (Hashtable)obj;
            }
            else
            {
                hashXML = Utility.XMLSet.Read(SitePath.GetCurrentPath() + "Themes\\" + SiteConfig.GetConfig().Theme + "\\Theme.xml");
                Utility.Cache.AddCache(key, hashXML);
            }
            // Entries are looked up in lower case, so GetValue("MoneySign") reads the "moneysign"
            // entry. A missing entry gives null, and ToString then throws.
            return hashXML[key.ToLower()].ToString();
        }

        /// <summary>
        /// 用户控件路径
        /// </summary>
        public static string GetControlPath(string controlName)
        {
            return "Ascx\\" + controlName;
        } 

        /// <summary>
        /// 获取金钱符号
        /// </summary>
        public static string GetMoneySign(decimal money)
        {

            // The sign goes before the decimal's default text, so a sign of $ and 12.50m give
            // $12.50.
            return GetValue("MoneySign") + money;
        }
    }

}
