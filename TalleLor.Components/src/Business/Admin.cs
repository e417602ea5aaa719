using System;
using System.Data;
using System.Web;
using TalleLor.Components.Utility;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 管理员类（CYVORIA_Admin）
	/// </summary>
	public class Admin : DbBaseClass
	{
		/// <summary>
		/// 管理员Cookie名称，子项 ID、Password（MD5）、LastActiveTime
		/// </summary>
		private const string cookieName = "AdminInfo";
		/// <summary>
		/// 无操作超过此分钟数后需重新登录
		/// </summary>
		private const int activeMinutes = 30;

		/// <summary>
		/// 权限的显示名称，顺序与 AuthorityName 相同
		/// </summary>
		public static readonly string[] AuthName = {
			"数据库备份与恢复", "文章分类管理", "供货商发货记录", "添加、修改商品", "公告管理",
			"缓存管理", "压缩数据库", "留言管理", "文章管理", "添加、修改商品分类",
			"商品分类管理", "帮助管理", "友情链接管理", "查看订单详情", "添加、修改文章分类",
			"在线支付设置", "调查选项管理", "添加、修改配送方式", "订单统计", "商品销售统计",
			"订单与配送方式管理", "修改密码", "支付方式管理", "商品评论管理", "发布公告",
			"网站配置", "调查管理", "会员组管理", "会员管理", "系统帮助管理" };

		private int id = 0;
		private string name = "";
		private string password = "";
		private string[] authorityArray = ToAuthorityArray("");
		private bool enabled = true;
		private bool isSystemAdmin = false;
		private string lastLoginIP = "";
		private DateTime lastLoginTime = DateTime.Now;
		private int loginTimes = 0;
		private DateTime lastActiveTime = DateTime.MinValue;
		/// <summary>
		/// 从Cookie读出的密码，由 CheckAdminLogin 与库中的比较
		/// </summary>
		private string cookiePassword = null;

		/// <summary>
		/// 构造函数
		/// </summary>
		public Admin()
		{
		}

		/// <summary>
		/// 按ID实例化
		/// </summary>
		public Admin(int id)
		{
			dataRow = Provider.GetAdmin(id);
			InitData(dataRow);
		}

		/// <summary>
		/// 按管理员名实例化
		/// </summary>
		public Admin(string name)
		{
			dataRow = Provider.GetAdmin(name);
			InitData(dataRow);
		}

		private void InitData(DataRow dr)
		{
			if (dr != null)
			{
				id = Convert.ToInt32(dr["ID"]);
				name = dr["UserName"].ToString();
				password = dr["UserPassword"].ToString();
				AuthorityStr = dr["Authority"].ToString();
				enabled = Convert.ToBoolean(dr["State"]);
				isSystemAdmin = Convert.ToBoolean(dr["IsSystemAdmin"]);
				lastLoginIP = dr["LastLoginIP"].ToString();
				if (dr["LastLoginTime"] != DBNull.Value) lastLoginTime = Convert.ToDateTime(dr["LastLoginTime"]);
				loginTimes = Convert.ToInt32(dr["LoginTimes"]);
			}
			else haveError = true;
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
		/// 管理员名
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		/// <summary>
		/// 密码（MD5）
		/// </summary>
		public string Password
		{
			get { return password; }
		}
		/// <summary>
		/// 权限标志，每项 "1" 或 "0"，位置即 AuthorityName 的值
		/// </summary>
		public string[] AuthorityArray
		{
			get { return authorityArray; }
			set { authorityArray = value ?? new string[0]; }
		}
		/// <summary>
		/// 权限的存储形式：逗号连接的 AuthorityArray，不足 AuthName 长度的项为 "0"
		/// </summary>
		public string AuthorityStr
		{
			get { return string.Join(",", authorityArray); }
			set { authorityArray = ToAuthorityArray(value); }
		}

		/// <summary>
		/// 拆开权限字符串，不足 AuthName 长度的项补 "0"
		/// </summary>
		private static string[] ToAuthorityArray(string value)
		{
			string[] values = (value == null || value == "") ? new string[0] : value.Split(',');
			string[] result = new string[Math.Max(values.Length, AuthName.Length)];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = i < values.Length ? values[i] : "0";
			}
			return result;
		}
		/// <summary>
		/// 是否启用
		/// </summary>
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}
		/// <summary>
		/// 是否系统管理员（拥有全部权限）
		/// </summary>
		public bool IsSystemAdmin
		{
			get { return isSystemAdmin; }
		}
		/// <summary>
		/// 最后登录IP
		/// </summary>
		public string LastLoginIP
		{
			get { return lastLoginIP; }
		}
		/// <summary>
		/// 最后登录时间
		/// </summary>
		public DateTime LastLoginTime
		{
			get { return lastLoginTime; }
		}
		/// <summary>
		/// 登录次数
		/// </summary>
		public int LoginTimes
		{
			get { return loginTimes; }
		}
		/// <summary>
		/// 最后活动时间（只存在Cookie中）
		/// </summary>
		public DateTime LastActiveTime
		{
			get { return lastActiveTime; }
			set { lastActiveTime = value; }
		}
		#endregion

		#region 方法
		/// <summary>
		/// 添加管理员
		/// </summary>
		public bool Insert()
		{
			return Provider.AdminInsert(this);
		}

		/// <summary>
		/// 更新管理员
		/// </summary>
		public bool Update()
		{
			return Provider.AdminUpdate(this);
		}

		/// <summary>
		/// 删除管理员
		/// </summary>
		public bool Delete()
		{
			return Provider.AdminDelete(id);
		}

		/// <summary>
		/// 设置新密码（保存MD5）
		/// </summary>
		public void SetNewPassword(string pwd)
		{
			password = Utils.GetMD5(pwd);
		}

		/// <summary>
		/// 检查密码
		/// </summary>
		public bool CheckPassword(string pwd)
		{
			return id != 0 && string.Compare(password, Utils.GetMD5(pwd), true) == 0;
		}

		/// <summary>
		/// 当前的管理员名是否已存在
		/// </summary>
		public bool CheckHaveAdminName()
		{
			return CheckHaveAdminName(name);
		}

		/// <summary>
		/// 管理员名是否已存在
		/// </summary>
		public bool CheckHaveAdminName(string adminName)
		{
			return Provider.CheckAdminName(adminName);
		}

		/// <summary>
		/// 是否拥有某项权限
		/// </summary>
		public bool CheckAuthority(AuthorityName au)
		{
			int i = (int)au;
			return isSystemAdmin || (i < authorityArray.Length && authorityArray[i] == "1");
		}

		/// <summary>
		/// 所有管理员
		/// </summary>
		public DataTable GetAllAdminsForTable()
		{
			return Provider.GetAllAdmins();
		}

		/// <summary>
		/// 商店概况：[0]待处理订单 [1]未回复留言 [2]未审核评论 [3]库存报警商品 [4]商品总数
		/// </summary>
		public int[] GetShopInfo()
		{
			return Provider.GetShopInfo();
		}
		#endregion

		#region Cookie与登录
		/// <summary>
		/// 写入管理员Cookie
		/// </summary>
		/// <param name="withActiveTime">是否同时写入最后活动时间</param>
		public void SetCookie(bool withActiveTime)
		{
			// One cookie carries all sub-keys; values are URL-encoded as Cookie.SetCookie does, so
			// Cookie.GetCookie reads them back. Without the activity time CheckAdminLogin fails.
			HttpCookie ck = new HttpCookie(cookieName);
			ck.Values["ID"] = HttpUtility.UrlEncode(id.ToString());
			ck.Values["Password"] = HttpUtility.UrlEncode(password);
			if (withActiveTime)
			{
				ck.Values["LastActiveTime"] = HttpUtility.UrlEncode(lastActiveTime.ToString("yyyy-MM-dd HH:mm:ss"));
			}
			Utils.Current.Response.AppendCookie(ck);
		}

		/// <summary>
		/// 按Cookie中的ID读出管理员，并记下Cookie中的密码与活动时间
		/// </summary>
		public void InitFromCookie()
		{
			string cid = TalleLor.Components.Utility.Cookie.GetCookie(cookieName, "ID", true);
			int adminID = cid == null ? 0 : Convert.ToInt32(Utils.IsNumericForTry(cid, 0));
			dataRow = adminID == 0 ? null : Provider.GetAdmin(adminID);
			InitData(dataRow);
			cookiePassword = TalleLor.Components.Utility.Cookie.GetCookie(cookieName, "Password", true);
			DateTime active;
			if (DateTime.TryParse(TalleLor.Components.Utility.Cookie.GetCookie(cookieName, "LastActiveTime", true), out active))
			{
				lastActiveTime = active;
			}
		}

		/// <summary>
		/// 清除管理员Cookie
		/// </summary>
		public static void ClearCookie()
		{
			TalleLor.Components.Utility.Cookie.ClearCookie(cookieName);
		}

		/// <summary>
		/// 转到后台登录页
		/// </summary>
		public static void RedirectToLoginPage()
		{
			Utils.Current.Response.Redirect("~/Admin/Index.aspx");
		}

		/// <summary>
		/// 当前请求的管理员是否已登录
		/// </summary>
		public static bool CheckAdminLogin()
		{
			Admin ad = new Admin();
			ad.InitFromCookie();
			return CheckAdminLogin(ad);
		}

		/// <summary>
		/// 由Cookie得到的管理员是否有效：存在、已启用、密码与库中一致且未超时
		/// </summary>
		public static bool CheckAdminLogin(Admin ad)
		{
			return ad != null && ad.id != 0 && ad.enabled
				&& ad.cookiePassword != null && string.Compare(ad.cookiePassword, ad.password, true) == 0
				&& ad.lastActiveTime.AddMinutes(activeMinutes) >= DateTime.Now;
		}
		#endregion
	}
}
