using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

using TalleLor.Components.Business;
using TalleLor.Components.DBProvider;
using TalleLor.Components.Utility;
using TalleLor.Components.Utility.SkinLanguage;

namespace TalleLor.Components
{
	/// <summary>
	/// 通用帮助类：当前请求、站点路径、数据库选择、字符串和页面辅助函数
	/// </summary>
	public class Utils
	{
		private Utils()
		{
		}

		#region 当前请求
		/// <summary>
		/// 当前请求的上下文，没有请求时为 null
		/// </summary>
		public static HttpContext Current
		{
			get { return HttpContext.Current; }
		}

		public static HttpContext Context
		{
			get { return HttpContext.Current; }
		}

		public static HttpResponse Response
		{
			get { return HttpContext.Current.Response; }
		}

		/// <summary>
		/// 网店文件、邮件和摘要所用的编码
		/// </summary>
		public static Encoding CurrentEncoding
		{
			get { return Encoding.GetEncoding("gb2312"); }
		}

		private static Random cyvoriaRan = new Random();
		public static Random CYVORIARan
		{
			get { return cyvoriaRan; }
		}

		public static StageLanguage Language
		{
			get { return StageLanguage.Current; }
		}

		public static void Write(object o)
		{
			if (Current != null)
				Current.Response.Write(o);
		}

		public static void ResponseJavascript(string js)
		{
			Write("<script language=\"javascript\">" + js + "</script>");
		}

		/// <summary>
		/// 当前请求的主机名
		/// </summary>
		public static string Domain
		{
			get { return Current == null ? string.Empty : Current.Request.Url.Host; }
		}

		/// <summary>
		/// 缓存键的前缀，按站点区分
		/// </summary>
		public static string GetHostName()
		{
			return Domain + RunFolderName;
		}
		#endregion

		#region 站点路径
		/// <summary>
		/// 站点物理根目录，以目录分隔符结尾
		/// </summary>
		public static string SiteRootAndPath
		{
			get
			{
				string root = HttpRuntime.AppDomainAppPath;
				if (!root.EndsWith("/") && !root.EndsWith("\\"))
					root += Path.DirectorySeparatorChar;
				return root;
			}
		}

		public static string SiteRootFolder
		{
			get { return SiteRootAndPath; }
		}

		/// <summary>
		/// 虚拟目录名，站点在根上时为空
		/// </summary>
		public static string RunFolderName
		{
			get
			{
				string v = HttpRuntime.AppDomainAppVirtualPath;
				return v == null ? string.Empty : v.Trim('/');
			}
		}

		public static RunFolder CurrentRunFolder
		{
			get { return RunFolderName == string.Empty ? RunFolder.Root : RunFolder.Child; }
		}

		/// <summary>
		/// http://域名[:端口]/虚拟目录/
		/// </summary>
		public static string GetSiteUrlAndPath(string domain)
		{
			string port = "";
			if (domain.IndexOf(':') < 0 && Current != null && !Current.Request.Url.IsDefaultPort)
				port = ":" + Current.Request.Url.Port;
			return "http://" + domain + port + "/" + (RunFolderName == string.Empty ? "" : RunFolderName + "/");
		}

		public static string SiteUrlAndPath
		{
			get { return GetSiteUrlAndPath(Domain); }
		}

		/// <summary>
		/// 正在运行页面的目录层级：0 前台，1 后台/安装
		/// </summary>
		public static int CurrentFolderLayer
		{
			get
			{
				if (Current != null && Current.Items["CurrentFolderLayer"] != null)
					return (int)Current.Items["CurrentFolderLayer"];
				return 0;
			}
			set
			{
				if (Current != null)
					Current.Items["CurrentFolderLayer"] = value;
			}
		}

		/// <summary>
		/// 当前皮肤的虚拟路径：换肤 Cookie 中已发布的皮肤，否则默认皮肤
		/// </summary>
		public static string ThemePath
		{
			get { return "~/" + CYVORIASkin.TemplateFolderName + "/" + TemplateClass.GetClientSkinName(Cookie.GetCookie(Const.CookieNames[0])) + "/"; }
		}

		public static string SiteLogo
		{
			get { return Configs.BasicConfig.Current.Logo; }
		}

		/// <summary>
		/// 皮肤目录下所有模板目录的完整路径
		/// </summary>
		public static string[] GetTemplateFolders()
		{
			string root = SiteRootAndPath + CYVORIASkin.TemplateFolderName + "\\";
			string[] dirs = Directory.GetDirectories(SiteRootAndPath + CYVORIASkin.TemplateFolderName);
			for (int i = 0; i < dirs.Length; i++)
				dirs[i] = root + Path.GetFileName(dirs[i]);
			return dirs;
		}

		/// <summary>
		/// 载入当前皮肤中的用户控件
		/// </summary>
		public static Control GetSkinControl(TemplateControl host, string fileName)
		{
			return host.LoadControl(ThemePath + fileName);
		}
		#endregion

		#region 网店配置和数据库
		private static BaseConfigInfo shopConfig;
		private static DateTime shopConfigTime;

		/// <summary>
		/// 站点根目录下 TalleLor.Config 的内容，文件改动后重新读取
		/// </summary>
		public static BaseConfigInfo ShopConfig
		{
			get
			{
				string file = SiteRootAndPath + "TalleLor.Config";
				DateTime time = File.Exists(file) ? File.GetLastWriteTimeUtc(file) : DateTime.MinValue;
				if (shopConfig == null || time != shopConfigTime)
				{
					shopConfig = time == DateTime.MinValue ? new BaseConfigInfo() : (BaseConfigInfo)SerializableHelper.Load(typeof(BaseConfigInfo), file);
					shopConfigTime = time;
				}
				return shopConfig;
			}
		}

		public static DataBaseType GetCurrentDataBaseType()
		{
			return ShopConfig.DataBaseType;
		}

		public static IDataProvider DbProvider()
		{
			if (GetCurrentDataBaseType() == DataBaseType.MSSqlServer)
				return new SQLServerDAL();
			return new AccessDAL();
		}

		public static DbObject GetDataAccess(DataSourcePath dataSourcePath)
		{
			DbObject db;
			if (GetCurrentDataBaseType() == DataBaseType.MSSqlServer)
				db = new MSSqlAccess(dataSourcePath);
			else
				db = new DbAccess(dataSourcePath);
			return db;
		}

		/// <summary>
		/// 论坛数据接口；论坛数据库由外部论坛程序提供，本程序不带实现
		/// </summary>
		public static IBbsProvider GetBbsDbProvider()
		{
			if (BbsDataBasePath == null)
				return null;
			throw new NotSupportedException("No forum database provider is installed.");
		}

		/// <summary>
		/// Access 数据库文件的完整路径
		/// </summary>
		public static string DataBasePath
		{
			get { return SiteRootAndPath + ShopConfig.DataBasePath; }
		}

		public static string DataBasePathFolder
		{
			get { return Path.GetDirectoryName(DataBasePath.Replace('\\', '/')) + "/"; }
		}

		public static string DataBaseBackUpPath
		{
			get { return DataBasePathFolder + "backup/"; }
		}

		public static string BbsDataBasePath
		{
			get
			{
				string p = ShopConfig.BbsDataBasePath;
				return p == null || p == string.Empty ? null : SiteRootAndPath + p;
			}
		}

		public static string MasterConnectionString
		{
			get
			{
				if (GetCurrentDataBaseType() == DataBaseType.MSSqlServer)
					return ShopConfig.MainConnectstring;
				return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DataBasePath;
			}
		}

		public static string BbsConnectionString
		{
			get { return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + BbsDataBasePath; }
		}

		public static string StatConnectionString
		{
			get { return MasterConnectionString; }
		}

		/// <summary>
		/// 关闭网店数据库的连接，以便复制或压缩数据库文件
		/// </summary>
		public static void CloseShopDataBase()
		{
			AccHelper.ClearPools();
		}

		/// <summary>
		/// 数据库结构版本检查：数据库的版本记录在 UpdateVersion 中，这里没有需要升级的结构
		/// </summary>
		public static void CheckVersionOfDataBase()
		{
		}

		public static void UpdateDataBase()
		{
		}
		#endregion

		#region 运行开关
		public static bool TraceEnabled
		{
			get { return ShopConfig.TraceEnabled; }
		}

		public static bool IsDebug
		{
			get { return ShopConfig.IsDebug; }
		}

		public static bool IsEditTemplate
		{
			get { return Current != null && Current.Request.QueryString["editTemplate"] == "1"; }
		}

		public static bool IsDemo
		{
			get { return ShopConfig.IsDemo; }
		}
		#endregion

		#region 授权
		/// <summary>
		/// 商业版标志：本程序为商业版，授权检查（CD-Key 激活、定期验证、版权显示）都生效
		/// </summary>
		public static bool IsBusiness
		{
			get { return true; }
		}

		private static int isValid = 0;
		/// <summary>
		/// 授权状态：0 未验证，1 不合法，2 合法；只由授权服务器的回复改变
		/// </summary>
		public static int IsValid
		{
			get { return isValid; }
			set { isValid = value; }
		}

		private static string noValidResion = string.Empty;
		public static string NoValidResion
		{
			get { return noValidResion; }
			set { noValidResion = value; }
		}

		/// <summary>
		/// 授权服务器地址（设置项，指向本机）
		/// </summary>
		public static string CheckUpdateServer
		{
			get { return ShopConfig.CheckUpdateServer; }
		}

		/// <summary>
		/// 在线支付网关地址（设置项，指向本机）
		/// </summary>
		public static string PayGatewayServer
		{
			get { return ShopConfig.PayGatewayServer; }
		}

		/// <summary>
		/// 用户码由授权服务器在提交数据后下发（Submit.ExecSubmitStart），这里不生成，只清空旧值
		/// </summary>
		public static string CreateUserKey(string domain)
		{
			return string.Empty;
		}

		/// <summary>
		/// 授权服务器回复的编码格式没有随程序提供，回复按原文处理
		/// </summary>
		public static string RestoreConfig(string text)
		{
			return text;
		}

		/// <summary>
		/// 未取得合法商业授权时显示版权
		/// </summary>
		public static bool ShowCopyright()
		{
			return !IsBusiness || IsValid != 2;
		}

		/// <summary>
		/// 版权文字是程序隐藏的资源，不在源码中，这里不放替代文字
		/// </summary>
		public static string GetCopyright()
		{
			return string.Empty;
		}

		/// <summary>
		/// 页面没有页脚控件时输出版权
		/// </summary>
		public static void ExecuteNoFooter()
		{
			if (ShowCopyright())
				Write(GetCopyright());
		}
		#endregion

		#region 字符串
		/// <summary>
		/// 过滤放在 SQL 单引号之间的文字：单引号换成全角引号
		/// </summary>
		public static string GetFilterSql(string str)
		{
			if (str == null)
				return null;
			return str.Replace("'", "＇");
		}

		public static string GetReplacedSqlString(string str)
		{
			return GetFilterSql(str);
		}

		public static string Left(string str, int length)
		{
			if (str == null || length < 0 || str.Length <= length)
				return str;
			return str.Substring(0, length);
		}

		public static string GetShortString(string str, int length)
		{
			if (str == null || str.Length <= length)
				return str;
			return str.Substring(0, length) + "...";
		}

		/// <summary>
		/// 字节长度：中文算两个字符
		/// </summary>
		public static int GetRealLength(string str)
		{
			return str == null ? 0 : CurrentEncoding.GetByteCount(str);
		}

		public static string DeHtml(string html)
		{
			if (html == null)
				return null;
			string s = Regex.Replace(html, @"<script[\s\S]*?</script>|<style[\s\S]*?</style>", "", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, "<[^>]*>", "");
			return s.Replace("&nbsp;", " ");
		}

		/// <summary>
		/// 把文字中的标记字符转成 XML 实体（RSS 输出）
		/// </summary>
		public static string ReplaceTableTag(string str)
		{
			if (str == null)
				return string.Empty;
			return str.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
		}

		public static string Replicate(string str, int count)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < count; i++)
				sb.Append(str);
			return sb.ToString();
		}

		/// <summary>
		/// 按多字符分隔符拆分
		/// </summary>
		public static string[] Split(string str, string separator)
		{
			if (str == null)
				return new string[] { "" };
			return str.Split(new string[] { separator }, StringSplitOptions.None);
		}

		/// <summary>
		/// 把表中一列的值用分隔符连起来
		/// </summary>
		public static string GetString(DataTable dt, string separator, string columnName)
		{
			if (dt == null)
				return string.Empty;
			string[] values = new string[dt.Rows.Count];
			for (int i = 0; i < values.Length; i++)
				values[i] = dt.Rows[i][columnName].ToString();
			return string.Join(separator, values);
		}

		/// <summary>
		/// 32 位小写十六进制 MD5
		/// </summary>
		public static string GetMD5(string str)
		{
			byte[] hash = new MD5CryptoServiceProvider().ComputeHash(CurrentEncoding.GetBytes(str == null ? "" : str));
			StringBuilder sb = new StringBuilder(32);
			foreach (byte b in hash)
				sb.Append(b.ToString("x2"));
			return sb.ToString();
		}

		private const string DefaultEncryptKey = "TalleLor.Components.Cookie";

		/// <summary>
		/// 可逆加密（TripleDES，密钥取自 key 的 MD5），结果为 Base64
		/// </summary>
		public static string Encrypt(string str, string key)
		{
			using (TripleDESCryptoServiceProvider des = CreateDes(key))
			{
				byte[] data = Encoding.UTF8.GetBytes(str);
				return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
			}
		}

		public static string Encrypt(string str)
		{
			return Encrypt(str, DefaultEncryptKey);
		}

		public static string UnEncrypt(string str, string key)
		{
			using (TripleDESCryptoServiceProvider des = CreateDes(key))
			{
				byte[] data = Convert.FromBase64String(str);
				return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
			}
		}

		public static string UnEncrypt(string str)
		{
			return UnEncrypt(str, DefaultEncryptKey);
		}

		private static TripleDESCryptoServiceProvider CreateDes(string key)
		{
			byte[] hash = new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes(key));
			TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
			des.Key = hash;
			des.IV = new byte[8];
			return des;
		}

		/// <summary>
		/// 金额显示：两位小数
		/// </summary>
		public static string GetMoneyString(decimal money)
		{
			return money.ToString("0.00");
		}

		public static string GetMoneyString(string money)
		{
			decimal d;
			if (!decimal.TryParse(money, out d))
				d = 0;
			return GetMoneyString(d);
		}
		#endregion

		#region 校验和取值
		public static bool IsDate(string str)
		{
			DateTime d;
			return str != null && DateTime.TryParse(str, out d);
		}

		public static bool IsFloat(string str)
		{
			double d;
			return str != null && double.TryParse(str, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d);
		}

		public static bool IsInt(string str)
		{
			int i;
			return str != null && int.TryParse(str, out i);
		}

		/// <summary>
		/// 整数或小数
		/// </summary>
		public static bool IsNumeric(string str)
		{
			return str != null && Regex.IsMatch(str, @"^[-+]?\d+(\.\d+)?$");
		}

		public static bool IsEven(int i)
		{
			return i % 2 == 0;
		}

		/// <summary>
		/// 是数字时返回原值，否则返回缺省值
		/// </summary>
		public static object IsNumericForTry(string value, object defaultValue)
		{
			return IsNumeric(value) ? value : defaultValue;
		}

		/// <summary>
		/// 输入框取值：float 类型不是数字时为 "0"，string 类型为 null 时为 ""
		/// </summary>
		public static string GetDefaultValue(string value, string type)
		{
			if (type == "float")
				return IsFloat(value) ? value : "0";
			return value == null ? string.Empty : value;
		}

		public static int GetID()
		{
			return GetID(Current == null ? null : Current.Request.QueryString["id"]);
		}

		public static int GetID(string str)
		{
			return GetID(str, 0);
		}

		public static int GetID(string str, int defaultValue)
		{
			int i;
			return int.TryParse(str, out i) ? i : defaultValue;
		}

		public static int GetID(object o)
		{
			return GetID(o, 0);
		}

		public static int GetID(object o, int defaultValue)
		{
			return GetID(o == null ? null : o.ToString(), defaultValue);
		}

		public static int GetIDForInit(string str)
		{
			return GetID(str);
		}

		/// <summary>
		/// 地址中的页码，缺省为 1
		/// </summary>
		public static int GetPageIndex()
		{
			int page = GetID(Current == null ? null : Current.Request.QueryString["page"], 1);
			return page < 1 ? 1 : page;
		}

		public static DataTable GetConvertDataRowToDataTable(DataRow[] rows)
		{
			return GetConvertDataRowToDataTable(rows, rows == null ? 0 : rows.Length);
		}

		/// <summary>
		/// 取前 top 行组成新表，没有行时返回 null
		/// </summary>
		public static DataTable GetConvertDataRowToDataTable(DataRow[] rows, int top)
		{
			if (rows == null || rows.Length == 0)
				return null;
			DataTable dt = rows[0].Table.Clone();
			for (int i = 0; i < rows.Length && i < top; i++)
				dt.ImportRow(rows[i]);
			return dt;
		}
		#endregion

		#region 页面辅助
		public static Control FindControl(Control root, string id)
		{
			if (root.ID == id)
				return root;
			foreach (Control c in root.Controls)
			{
				Control found = FindControl(c, id);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// 数据变少后把页号限制在最后一页之内
		/// </summary>
		public static int GetCurrentPage(DataGrid grid, DataTable dt)
		{
			int count = dt == null ? 0 : dt.Rows.Count;
			int pageCount = (count + grid.PageSize - 1) / grid.PageSize;
			if (grid.CurrentPageIndex >= pageCount)
				return pageCount > 0 ? pageCount - 1 : 0;
			return grid.CurrentPageIndex;
		}

		public static string GetListSplitScriptForOnMouseOver()
		{
			return "this.style.backgroundColor='#E6F2FF'";
		}

		public static string GetListSplitScriptForOnMouseOut()
		{
			return "this.style.backgroundColor=''";
		}

		public static void SetRowColor(DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				e.Item.Attributes["onmouseover"] = GetListSplitScriptForOnMouseOver();
				e.Item.Attributes["onmouseout"] = GetListSplitScriptForOnMouseOut();
			}
		}

		public static string ImgState(bool state)
		{
			return state ? "<img src='images/icon_yes.gif' border='0' />" : "<img src='images/ico_no.gif' border='0' />";
		}

		/// <summary>
		/// 输入框只接受数字和小数点
		/// </summary>
		public static void RegInputFloat(TextBox box)
		{
			box.Attributes["onkeyup"] = "this.value=this.value.replace(/[^\\d.]/g,'')";
			box.Attributes["onblur"] = "this.value=this.value.replace(/[^\\d.]/g,'')";
		}

		/// <summary>
		/// 全选脚本：CheckAll(box, table) 让 table 中的复选框跟随 box
		/// </summary>
		public static string CheckAll()
		{
			return "<script language=\"javascript\">function CheckAll(box,table){var es=table.getElementsByTagName('input');for(var i=0;i<es.length;i++){if(es[i].type=='checkbox')es[i].checked=box.checked;}}</script>";
		}

		/// <summary>
		/// 新订单号：日期时间加随机数
		/// </summary>
		public static string GetOrderForm(int userID)
		{
			return DateTime.Now.ToString("yyyyMMddHHmmss") + CYVORIARan.Next(1000, 10000).ToString();
		}
		#endregion
	}
}
