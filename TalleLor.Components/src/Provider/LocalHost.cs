using System;
using System.Net.NetworkInformation;

namespace TalleLor.Components.Provider
{
	/// <summary>
	/// 本机信息
	/// </summary>
	public class LocalHost
	{
		/// <summary>
		/// 第一块非回环网卡的物理地址（十六进制），没有网卡时为空
		/// </summary>
		public static string GetMacAddress()
		{
			foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
					continue;
				string mac = ni.GetPhysicalAddress().ToString();
				if (mac != string.Empty)
					return mac;
			}
			return string.Empty;
		}
	}
}
