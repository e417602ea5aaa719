using System;
using System.Collections;

using TalleLor.Components.Business.Configs;

namespace TalleLor.Components.Configs
{
	/// <summary>
	/// 网店基本信息：店名、邮箱、网址存于 Config 的同名列，版权存于 BasicInfo，
	/// 标志、负责人、电话以 "名称=值" 行存于 Config.OtherConfig
	/// </summary>
	public class BasicConfig : BaseConfig
	{
		private string shopName;
		private string email;
		private string shopUrl;
		private string copyright;
		private Hashtable others = new Hashtable();

		public BasicConfig()
		{
			InitConfig();
			shopName = config.ShopName;
			email = config.Email;
			shopUrl = config.Domain;
			object c = config.BasicInfo[BasicConfigNames.Copyright];
			copyright = c == null ? string.Empty : c.ToString();
			if (config.OtherConfig != null)
			{
				foreach (string line in config.OtherConfig.Split('\n'))
				{
					int i = line.IndexOf('=');
					if (i > 0)
						others[line.Substring(0, i)] = line.Substring(i + 1).TrimEnd('\r');
				}
			}
		}

		public static BasicConfig Current
		{
			get { return new BasicConfig(); }
		}

		/// <summary>
		/// 保存
		/// </summary>
		public void Update()
		{
			InitConfig();
			config.ShopName = shopName;
			config.Email = email;
			config.Domain = shopUrl;
			config.BasicInfo[BasicConfigNames.Copyright] = copyright;
			string lines = "";
			foreach (string key in new string[] { "Logo", "ShopPrincipal", "Telephone" })
				lines += key + "=" + GetOther(key).Replace("\n", " ") + "\n";
			config.OtherConfig = lines;
			config.Update();
		}

		private string GetOther(string key)
		{
			object o = others[key];
			return o == null ? string.Empty : o.ToString();
		}

		public string ShopName
		{
			get { return shopName; }
			set { shopName = value; }
		}

		public string Email
		{
			get { return email; }
			set { email = value; }
		}

		public string ShopUrl
		{
			get { return shopUrl; }
			set { shopUrl = value; }
		}

		public string Copyright
		{
			get { return copyright; }
			set { copyright = value; }
		}

		public string Logo
		{
			get { return GetOther("Logo"); }
			set { others["Logo"] = value; }
		}

		public string ShopPrincipal
		{
			get { return GetOther("ShopPrincipal"); }
			set { others["ShopPrincipal"] = value; }
		}

		public string Telephone
		{
			get { return GetOther("Telephone"); }
			set { others["Telephone"] = value; }
		}
	}
}
