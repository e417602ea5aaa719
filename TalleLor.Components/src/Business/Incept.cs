/*
 * Splits the text returned by Utils.RestoreConfig on "|||" into a fixed ten-slot array that Keys
 * exposes; only the string constructor fills it.
 */
using System;
using System.Web;
using System.Security.Cryptography;

using TalleLor.Components.Configs;

namespace TalleLor.Components.Business
{
    /// <summary>
    /// 接受客户端传递来的数据
    /// </summary>
    public class Incept : DbBaseClass
    {
        HttpRequest req;
        /// <summary>
        /// Fixed at ten slots, so Keys always has length ten and any slot past the number of split
        /// parts stays null.
        /// </summary>
        string[] strInfo = new string[10];

        /// <summary>
        /// 接收客户端提交的加密数据
        /// </summary>
        /// <param name="r">request</param>
        public Incept(HttpRequest r)
        {
            // Only stores the request; strInfo is not filled here, so Keys returns ten nulls.
            req = r;
        }

        /// <summary>
        /// 解压服务器端解密
        /// </summary>
        /// <param name="text">加密数据</param>
        public Incept(string text)
        {
            InitData(text);
        }

        /// <summary>
        /// 解密初使化
        /// </summary>
        /// <param name="text"></param>
        private void InitData(string text)
        {
            string[] str1 = Utils.Split(Utils.RestoreConfig(text), "|||");

            str1.CopyTo(strInfo, 0);
        }

        /// <summary>
        /// 解密后的信息数组
        /// </summary>
        public string[] Keys
        {
            get
            {
                return strInfo;
            }
        }
    }
}
