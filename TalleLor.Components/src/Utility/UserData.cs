using System;
using System.Web;
using TalleLor.Components.Business;

namespace TalleLor.Components.Utility
{
	/// <summary>
	/// 提交给授权服务器的使用数据
	/// </summary>
	public class UserData
	{
		/// <summary>
		/// domain、userKey、version 三项，表单编码
		/// </summary>
		public static string GetUserData()
		{
			Submit s = Submit.CurrentSubmitSet();
			return "domain=" + HttpUtility.UrlEncode(Utils.Domain)
				+ "&userKey=" + HttpUtility.UrlEncode(s.UserKey)
				+ "&version=" + HttpUtility.UrlEncode(SFile.GetCurrentVersion());
		}
	}
}
