using System;
using System.Text;

namespace TalleLor.Pay.AliPay
{
    /// <summary>
    /// 支付宝请求签名: 参数按名称排序后以 "名=值" 用 & 连接, 末尾接上安全校验码, 取 MD5 (小写十六进制)
    /// </summary>
    public class Md5Pay
    {
        /// <summary>
        /// 算出订单请求的签名 (sign); 表单中提交的每个参数 (sign 和 sign_type 除外) 都参与签名
        /// </summary>
        public static string CreatUrl(string gateway, string service, string partner, string sign_type, string out_trade_no, string subject, string body, string price, string show_url, string seller_email, string key, string return_url, string _input_charset, string notify_url, string logistics_type, string logistics_fee, string logistics_payment, string quantity)
        {
            string[] parameters = {
                "service=" + service, "partner=" + partner, "out_trade_no=" + out_trade_no, "subject=" + subject,
                "body=" + body, "price=" + price, "show_url=" + show_url, "seller_email=" + seller_email,
                "return_url=" + return_url, "_input_charset=" + _input_charset, "notify_url=" + notify_url,
                "logistics_type=" + logistics_type, "logistics_fee=" + logistics_fee,
                "logistics_payment=" + logistics_payment, "payment_type=1", "quantity=" + quantity };
            return GetMD5(string.Join("&", BubbleSort(parameters)) + key, _input_charset);
        }

        /// <summary>
        /// 按序数比较从小到大排序 (就地排序并返回同一数组)
        /// </summary>
        public static string[] BubbleSort(string[] r)
        {
            for (int i = 0; i < r.Length; i++)
            {
                bool swapped = false;
                for (int j = r.Length - 2; j >= i; j--)
                {
                    if (string.CompareOrdinal(r[j + 1], r[j]) < 0)
                    {
                        string temp = r[j + 1];
                        r[j + 1] = r[j];
                        r[j] = temp;
                        swapped = true;
                    }
                }
                if (!swapped)
                    break;
            }
            return r;
        }

        /// <summary>
        /// 按字符集取字节后的 MD5, 32位小写十六进制
        /// </summary>
        public static string GetMD5(string s, string charset)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.GetEncoding(charset).GetBytes(s));
                StringBuilder sb = new StringBuilder(32);
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
