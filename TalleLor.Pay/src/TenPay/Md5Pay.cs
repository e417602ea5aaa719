using System;
using System.Collections.Specialized;
using System.Text;
using System.Web;

namespace TalleLor.Pay.TenPay
{
    /// <summary>
    /// 财付通 MD5 签名的支付请求与返回:
    /// 请求签名 "cmdno=1&amp;date=&amp;bargainor_id=&amp;transaction_id=&amp;sp_billno=&amp;total_fee=&amp;fee_type=1&amp;return_url=&amp;attach=&amp;spbill_create_ip=&amp;key=",
    /// 返回签名 "cmdno=&amp;pay_result=&amp;date=&amp;transaction_id=&amp;sp_billno=&amp;total_fee=&amp;fee_type=&amp;attach=&amp;key=", 均为大写 MD5。
    /// 网关地址是 config/pay.config 中 TenPay 的 url。
    /// </summary>
    public class Md5Pay
    {
        private const string Cmdno = "1";
        private const string FeeType = "1";

        public string Key { get; set; }
        public string Bargainor_id { get; set; }
        public string Desc { get; set; }
        public string Sp_billno { get; set; }
        public string Date { get; set; }
        public string Attach { get; set; }
        public string Return_url { get; set; }
        public string Transaction_id { get; set; }
        public string Spbill_create_ip { get; set; }
        /// <summary>
        /// 金额, 单位为分
        /// </summary>
        public long Total_fee { get; set; }
        /// <summary>
        /// 支付结果, 0 为成功
        /// </summary>
        public int Pay_Result { get; set; }

        /// <summary>
        /// 当前时间的 Unix 时间戳 (秒, 10位)
        /// </summary>
        public string UnixStamp()
        {
            return ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
        }

        private static string GetMD5(string s)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(s));
                StringBuilder sb = new StringBuilder(32);
                foreach (byte b in hash)
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// 生成带签名的支付网址; 商户号或密钥为空时返回 false, url 为出错说明
        /// </summary>
        public bool GetPayUrl(out string url)
        {
            if (string.IsNullOrEmpty(Bargainor_id) || string.IsNullOrEmpty(Key))
            {
                url = "财付通商户号或密钥未设置";
                return false;
            }
            string sign = GetMD5("cmdno=" + Cmdno + "&date=" + Date + "&bargainor_id=" + Bargainor_id
                + "&transaction_id=" + Transaction_id + "&sp_billno=" + Sp_billno + "&total_fee=" + Total_fee
                + "&fee_type=" + FeeType + "&return_url=" + Return_url + "&attach=" + Attach
                + "&spbill_create_ip=" + Spbill_create_ip + "&key=" + Key);
            url = PayConfig.GetModel("TenPay").Url + "cmdno=" + Cmdno + "&date=" + Date + "&bargainor_id=" + Bargainor_id
                + "&transaction_id=" + Transaction_id + "&sp_billno=" + HttpUtility.UrlEncode(Sp_billno)
                + "&total_fee=" + Total_fee + "&fee_type=" + FeeType + "&return_url=" + HttpUtility.UrlEncode(Return_url)
                + "&attach=" + HttpUtility.UrlEncode(Attach) + "&spbill_create_ip=" + Spbill_create_ip
                + "&desc=" + HttpUtility.UrlEncode(Desc) + "&sign=" + sign;
            return true;
        }

        /// <summary>
        /// 读取并验证财付通返回的参数; 签名不符或不是本商户时返回 false
        /// </summary>
        public bool GetPayValueFromUrl(NameValueCollection query, out string debugInfo)
        {
            string cmdno = query["cmdno"];
            string payResult = query["pay_result"];
            string date = query["date"];
            string transactionId = query["transaction_id"];
            string spBillno = query["sp_billno"];
            string totalFee = query["total_fee"];
            string feeType = query["fee_type"];
            string attach = query["attach"];
            string sign = GetMD5("cmdno=" + cmdno + "&pay_result=" + payResult + "&date=" + date
                + "&transaction_id=" + transactionId + "&sp_billno=" + spBillno + "&total_fee=" + totalFee
                + "&fee_type=" + feeType + "&attach=" + attach + "&key=" + Key);
            long fee;
            int result;
            if (!string.Equals(sign, query["sign"], StringComparison.OrdinalIgnoreCase)
                || !long.TryParse(totalFee, out fee) || !int.TryParse(payResult, out result))
            {
                debugInfo = "签名不符";
                return false;
            }
            if (query["bargainor_id"] != Bargainor_id)
            {
                debugInfo = "商户号不符";
                return false;
            }
            Pay_Result = result;
            Date = date;
            Transaction_id = transactionId;
            Sp_billno = spBillno;
            Total_fee = fee;
            Attach = attach;
            debugInfo = "";
            return true;
        }
    }
}
