using System;
using System.Net;

namespace TalleLor.Components.Utility
{
	/// <summary>
	/// HTTP 收发
	/// </summary>
	public class TWeb
	{
		/// <summary>
		/// 请求 url，data 非空时以 POST 发送；返回应答文字
		/// </summary>
		public static string SendData(string url, string data)
		{
			using (WebClient wc = new WebClient())
			{
				wc.Encoding = Utils.CurrentEncoding;
				if (data == null || data == string.Empty)
					return wc.DownloadString(url);
				wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
				return wc.UploadString(url, data);
			}
		}

		/// <summary>
		/// 向授权服务器提交使用数据
		/// </summary>
		public static string SubmitData(string data)
		{
			return SendData(Utils.CheckUpdateServer + "InceptCDKey.aspx?action=submit", data);
		}

		public static void DownLoadFile(string url, string fileName)
		{
			using (WebClient wc = new WebClient())
				wc.DownloadFile(url, fileName);
		}
	}
}
