using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using TalleLor.Components.Business.Configs;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 网店配置（CYVORIA_Config 的唯一一行）。BasicConfig、SystemConfig 两列保存 BasicInfo、
	/// SystemConfigs 的各项，形式为 "名称=值&amp;名称=值"（值经 URL 编码）；库中没有的项取默认值。
	/// </summary>
	public class Config : DbBaseClass
	{
		private static bool isComplexFont = false;

		private int id = 0;
		private string shopName = "";
		private string domain = "";
		private string keyWords = "";
		private string description = "";
		private string email = "";
		private string footInfo = "";
		private string otherConfig = "";
		private string filter = "";
		private string currentTemplate = "Default";
		private string cacheConfig = "";
		private string serverClause = "";
		private Hashtable basicInfo;
		private Hashtable systemConfigs;

		/// <summary>
		/// 读取网店配置
		/// </summary>
		public Config()
		{
			dataRow = Provider.GetConfigInfo();
			if (dataRow != null)
			{
				id = Convert.ToInt32(dataRow["ConfigID"]);
				shopName = dataRow["ShopName"].ToString();
				domain = dataRow["Domain"].ToString();
				keyWords = dataRow["KeyWords"].ToString();
				description = dataRow["Description"].ToString();
				email = dataRow["Email"].ToString();
				footInfo = dataRow["FootInfo"].ToString();
				otherConfig = dataRow["otherConfig"].ToString();
				filter = dataRow["Filter"].ToString();
				if (dataRow["DefaultTemplate"].ToString() != "") currentTemplate = dataRow["DefaultTemplate"].ToString();
				cacheConfig = dataRow["CacheConfig"].ToString();
				serverClause = dataRow["ServerClause"].ToString();
				basicInfo = Parse(typeof(BasicConfigNames), dataRow["BasicConfig"].ToString(), BasicDefaults);
				systemConfigs = Parse(typeof(SysConfName), dataRow["SystemConfig"].ToString(), SystemDefaults);
			}
			else
			{
				haveError = true;
				basicInfo = Parse(typeof(BasicConfigNames), "", BasicDefaults);
				systemConfigs = Parse(typeof(SysConfName), "", SystemDefaults);
			}
		}

		/// <summary>
		/// 当前网店配置
		/// </summary>
		public static Config Current
		{
			get { return new Config(); }
		}

		/// <summary>
		/// 是否以繁体字输出
		/// </summary>
		public static bool IsComplexFont
		{
			get { return isComplexFont; }
		}

		/// <summary>
		/// 数据库是否已安装：SQL Server 看 TalleLor.Config 的 Initialize，Access 看数据库文件；
		/// 并且能读出配置行
		/// </summary>
		public static bool DataBaseIsInited()
		{
			if (Utils.GetCurrentDataBaseType() == DataBaseType.MSSqlServer)
			{
				if (Utils.ShopConfig.Initialize != 1) return false;
			}
			else if (!File.Exists(Utils.DataBasePath))
			{
				return false;
			}
			try
			{
				return Utils.DbProvider().GetConfigInfo() != null;
			}
			catch
			{
				return false;
			}
		}

		#region 属性
		/// <summary>
		/// 编号
		/// </summary>
		public int ID
		{
			get { return id; }
		}
		/// <summary>
		/// 店名
		/// </summary>
		public string ShopName
		{
			get { return shopName; }
			set { shopName = value; }
		}
		/// <summary>
		/// 网址
		/// </summary>
		public string Domain
		{
			get { return domain; }
			set { domain = value; }
		}
		/// <summary>
		/// 关键字
		/// </summary>
		public string KeyWords
		{
			get { return keyWords; }
			set { keyWords = value; }
		}
		/// <summary>
		/// 描述
		/// </summary>
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
		/// <summary>
		/// 店主邮箱
		/// </summary>
		public string Email
		{
			get { return email; }
			set { email = value; }
		}
		/// <summary>
		/// 页脚信息
		/// </summary>
		public string FootInfo
		{
			get { return footInfo; }
			set { footInfo = value; }
		}
		/// <summary>
		/// 其它信息（列 otherConfig）
		/// </summary>
		public string OtherConfig
		{
			get { return otherConfig; }
			set { otherConfig = value; }
		}
		/// <summary>
		/// 过滤字符
		/// </summary>
		public string Filter
		{
			get { return filter; }
			set { filter = value; }
		}
		/// <summary>
		/// 当前模板（列 DefaultTemplate）
		/// </summary>
		public string CurrentTemplate
		{
			get { return currentTemplate; }
			set { currentTemplate = value; }
		}
		/// <summary>
		/// 缓存设置
		/// </summary>
		public string CacheConfig
		{
			get { return cacheConfig; }
			set { cacheConfig = value; }
		}
		/// <summary>
		/// 服务条款
		/// </summary>
		public string ServerClause
		{
			get { return serverClause; }
			set { serverClause = value; }
		}
		/// <summary>
		/// 基本设置，以 BasicConfigNames 为键
		/// </summary>
		public Hashtable BasicInfo
		{
			get { return basicInfo; }
		}
		/// <summary>
		/// 系统设置，以 SysConfName 为键
		/// </summary>
		public Hashtable SystemConfigs
		{
			get { return systemConfigs; }
		}
		#endregion

		#region 方法
		/// <summary>
		/// 保存
		/// </summary>
		public bool Update()
		{
			return Provider.ConfigUpdate(this);
		}

		/// <summary>
		/// BasicConfig 列的存储形式
		/// </summary>
		public string GetBasicConfigString()
		{
			return Join(typeof(BasicConfigNames), basicInfo);
		}

		/// <summary>
		/// SystemConfig 列的存储形式
		/// </summary>
		public string GetSystemConfigString()
		{
			return Join(typeof(SysConfName), systemConfigs);
		}

		private static Hashtable Parse(Type names, string text, string[,] defaults)
		{
			Hashtable table = new Hashtable();
			for (int i = 0; i < defaults.GetLength(0); i++)
			{
				table[Enum.Parse(names, defaults[i, 0])] = defaults[i, 1];
			}
			NameValueCollection values = HttpUtility.ParseQueryString(text ?? "", Encoding.UTF8);
			foreach (string name in values.AllKeys)
			{
				if (name != null && Enum.IsDefined(names, name))
				{
					table[Enum.Parse(names, name)] = values[name];
				}
			}
			return table;
		}

		private static string Join(Type names, Hashtable table)
		{
			StringBuilder sb = new StringBuilder();
			foreach (DictionaryEntry entry in table)
			{
				if (sb.Length > 0) sb.Append("&");
				sb.Append(HttpUtility.UrlEncode(Enum.GetName(names, entry.Key), Encoding.UTF8));
				sb.Append("=");
				sb.Append(HttpUtility.UrlEncode(Convert.ToString(entry.Value), Encoding.UTF8));
			}
			return sb.ToString();
		}
		#endregion

		#region 默认值
		/// <summary>
		/// 基本设置的默认值
		/// </summary>
		private static readonly string[,] BasicDefaults = {
			{ "BuildMapPeriods", "1" }, { "LastBuildMapTime", "2000-01-01" },
			{ "CertFileName", "" }, { "CertNumber", "" }, { "Consignee2NeedLogin", "0" }, { "Copyright", "" },
			{ "EmailHide", "0" }, { "EmailNotify", "0" }, { "EnableRewrite", "0" }, { "HomeAddress", "../" },
			{ "IndexBulletinCount", "5" }, { "IndexDescription", "" }, { "IndexMetaKeywords", "" }, { "IndexTitle", "" },
			{ "IndexRecentGoodsCount", "8" }, { "IndexRecommendGoodsCount", "8" }, { "IndexSaleGoodsCount", "8" },
			{ "OffReason", "" }, { "ProcessLackGoods", "1" }, { "ProgramDesc", "" }, { "QQListString", "" },
			{ "SearchPageSize", "20" }, { "ShopOnOff", "1" }, { "ShowStat", "False" },
			{ "SiteDescription", "" }, { "SiteKeywords", "" }, { "SiteName", "" }, { "sSiteName", "" }, { "SiteTitle", "" }, { "SiteUrl", "" },
			{ "SmtpPassword", "" }, { "SmtpServerName", "" }, { "SmtpUserName", "" }, { "UseJmail", "0" },
			{ "SystemDataSpaceSize", "0" }, { "SystemImageSpaceSize", "0" }, { "SystemSumSpaceSize", "0" },
			{ "UploadFileRename", "1" }, { "GoodsPhotoWidth", "300" }, { "GoodsPhotoHeight", "300" },
			{ "IsFillPhoto", "False" }, { "FillPhotoColor", "#FFFFFF" }, { "IsOpenWaterMark", "0" },
			{ "WaterType", "0" }, { "WaterString", "" }, { "WaterFont", "Arial" }, { "WaterSize", "12" },
			{ "WaterColor", "#FFFFFF" }, { "WaterPosition", "8" }, { "WaterImage", "" }, { "WaterImagePosition", "8" },
			{ "WaterTransparence", "50" } };

		/// <summary>
		/// 系统设置的默认值
		/// </summary>
		private static readonly string[,] SystemDefaults = {
			{ "CurrentEneryptVersion", "1" }, { "EncryKey", "" }, { "UserKey", "" },
			{ "LastSendEmailDate", "" }, { "SendEmailPeriods", "1" }, { "SendEmailCount", "10" },
			{ "LastSubmitDate", "" }, { "Periods", "" },
			{ "VerTime", "" }, { "VerLimitTime", "" }, { "WarrantType", "" }, { "WarrantOverDate", "" } };
		#endregion
	}
}
