using System;

namespace TalleLor.Components
{
	/// <summary>
	/// 常量
	/// </summary>
	public class Const
	{
		/// <summary>
		/// 换肤地址的文件名
		/// </summary>
		public static string SwitchSkinFileName = "SwitchSkin.aspx";

		/// <summary>
		/// 网店 Cookie 名称：0 所选皮肤
		/// </summary>
		public static string[] CookieNames = new string[] { "CYVORIASkin" };
	}
}
