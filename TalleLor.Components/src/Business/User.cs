using System;
using System.Data;
using System.Web;
using TalleLor.Components.Utility;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 商城会员类（CYVORIA_User）
	/// </summary>
	public class User : DbBaseClass
	{
		/// <summary>
		/// 会员Cookie名称，子项依次为 UserID、Email、BEmail
		/// </summary>
		private const string cookieName = "UserInfo";
		private static readonly string[] cookieKeys = { "UserID", "Email", "BEmail" };
		/// <summary>
		/// 最近浏览商品Cookie名称，值为逗号分隔的商品ID，最近的在前
		/// </summary>
		private const string recentViewCookieName = "RecentViewGoods";

		private int id = 0;
		private string email = "";
		private string password = "";
		private string userEmail = "";
		private DateTime joinDate = DateTime.Now;
		private int loginCount = 0;
		private int groupID = 1;
		private int jifen = 0;
		private string lastLoginIP = "";
		private DateTime lastLoginTime = DateTime.Now;
		private GroupSetting authSetting = new GroupSetting();
		private bool specialPermission = false;
		private UserGroup group = null;
		private string key = "";

		/// <summary>
		/// 构造函数
		/// </summary>
		public User()
		{
		}

		/// <summary>
		/// 按会员ID实例化
		/// </summary>
		public User(int userID)
		{
			dataRow = Provider.GetUser(userID);
			InitData(dataRow);
		}

		/// <summary>
		/// 按Email实例化
		/// </summary>
		public User(string email)
		{
			dataRow = Provider.GetUser(email);
			InitData(dataRow);
		}

		private void InitData(DataRow dr)
		{
			if (dr != null)
			{
				id = Convert.ToInt32(dr["UserID"]);
				email = dr["Email"].ToString();
				password = dr["PassWord"].ToString();
				userEmail = dr["BEmail"].ToString();
				if (dr["JoinDate"] != DBNull.Value) joinDate = Convert.ToDateTime(dr["JoinDate"]);
				loginCount = Convert.ToInt32(dr["LoginCount"]);
				groupID = Convert.ToInt32(dr["GroupID"]);
				jifen = Convert.ToInt32(dr["Jifen"]);
				lastLoginIP = dr["LastLoginIP"].ToString();
				if (dr["lastLoginTime"] != DBNull.Value) lastLoginTime = Convert.ToDateTime(dr["lastLoginTime"]);
				authSetting = dr["AuthSetting"].ToString() == "" ? new GroupSetting() : new GroupSetting(dr["AuthSetting"].ToString());
				specialPermission = Convert.ToBoolean(dr["SpecialPermission"]);
			}
			else haveError = true;
		}

		#region 属性
		/// <summary>
		/// 会员ID
		/// </summary>
		public int ID
		{
			get { return id; }
		}
		/// <summary>
		/// 登录Email（会员名）
		/// </summary>
		public string Email
		{
			get { return email; }
			set { email = value; }
		}
		/// <summary>
		/// 密码（库中为MD5）
		/// </summary>
		public string Password
		{
			get { return password; }
			set { password = value; }
		}
		/// <summary>
		/// 联系Email（BEmail）
		/// </summary>
		public string UserEmail
		{
			get { return userEmail; }
			set { userEmail = value; }
		}
		/// <summary>
		/// 注册时间
		/// </summary>
		public DateTime JoinDate
		{
			get { return joinDate; }
			set { joinDate = value; }
		}
		/// <summary>
		/// 登录次数
		/// </summary>
		public int LoginCount
		{
			get { return loginCount; }
			set { loginCount = value; }
		}
		/// <summary>
		/// 会员组ID
		/// </summary>
		public int GroupID
		{
			get { return groupID; }
			set { groupID = value; group = null; }
		}
		/// <summary>
		/// 积分
		/// </summary>
		public int Jifen
		{
			get { return jifen; }
		}
		/// <summary>
		/// 最后登录IP
		/// </summary>
		public string LastLoginIP
		{
			get { return lastLoginIP; }
			set { lastLoginIP = value; }
		}
		/// <summary>
		/// 最后登录时间
		/// </summary>
		public DateTime LastLoginTime
		{
			get { return lastLoginTime; }
			set { lastLoginTime = value; }
		}
		/// <summary>
		/// 会员自己的权限设置（SpecialPermission为真时代替会员组的设置）
		/// </summary>
		public GroupSetting AuthSetting
		{
			get { return authSetting; }
		}
		/// <summary>
		/// 是否使用特殊权限
		/// </summary>
		public bool SpecialPermission
		{
			get { return specialPermission; }
			set { specialPermission = value; }
		}
		/// <summary>
		/// 所在会员组
		/// </summary>
		public UserGroup Group
		{
			get
			{
				if (group == null) group = new UserGroup(groupID);
				return group;
			}
		}
		/// <summary>
		/// 当前会员Cookie的内容：[0] UserID，[1] Email，[2] BEmail
		/// </summary>
		public string[] Cookie
		{
			get
			{
				string[] values = new string[cookieKeys.Length];
				for (int i = 0; i < cookieKeys.Length; i++)
				{
					values[i] = GetUserCookie(i);
				}
				return values;
			}
		}
		/// <summary>
		/// 搜索关键词
		/// </summary>
		public string Key
		{
			set { key = value; }
		}
		#endregion

		#region 数据操作
		/// <summary>
		/// 插入会员
		/// </summary>
		public bool Insert()
		{
			return Provider.UserInsert(this);
		}

		/// <summary>
		/// 更新会员
		/// </summary>
		public bool Update()
		{
			return Provider.UserUpdate(this);
		}

		/// <summary>
		/// 删除会员
		/// </summary>
		public bool Delete()
		{
			return Provider.UserDelete(id);
		}

		/// <summary>
		/// 不存在时插入，存在时更新
		/// </summary>
		public bool InsertAndUpdate()
		{
			if (id == 0) return Insert();
			return Update();
		}

		/// <summary>
		/// 检查密码，库中可为32位MD5，或论坛同步来的16位MD5
		/// </summary>
		public bool CheckPassWord(string pwd)
		{
			string md5 = Utils.GetMD5(pwd);
			if (string.Compare(password, md5, true) == 0) return true;
			return md5.Length == 32 && string.Compare(password, md5.Substring(8, 16), true) == 0;
		}

		/// <summary>
		/// 检查Email是否可用（没有别的会员使用）
		/// </summary>
		public bool CheckUser(string newEmail)
		{
			DataRow dr = Provider.GetUser(newEmail);
			return dr == null || Convert.ToInt32(dr["UserID"]) == id;
		}

		/// <summary>
		/// 设置新密码（保存MD5）
		/// </summary>
		public void SetNewPassword(string pwd)
		{
			password = Utils.GetMD5(pwd);
		}

		/// <summary>
		/// 按积分升级：按会员组的积分比例增加积分（与下单页显示的积分算法相同），并转入积分已达到的最高会员组
		/// </summary>
		public void Upgrade(decimal money)
		{
			jifen += (int)(Convert.ToInt32(money) * Group.Setting.JifenNumber);
			DataTable groups = Provider.GetAllUserGroups();
			if (groups != null)
			{
				int limit = Group.JifenLimit;
				foreach (DataRow dr in groups.Rows)
				{
					int groupLimit = Convert.ToInt32(dr["GroupJifenLimit"]);
					if (groupLimit >= 0 && groupLimit <= jifen && groupLimit > limit)
					{
						limit = groupLimit;
						GroupID = Convert.ToInt32(dr["GroupID"]);
					}
				}
			}
			Update();
		}

		/// <summary>
		/// 发送注册成功邮件（Password此时应为明文）
		/// </summary>
		public void RegisterOKEamil()
		{
			EmailFormat format = new EmailFormat(EmailTypes.UserRegister);
			if (format.HaveError || !format.IsSend) return;
			TalleLor.Components.Configs.OtherConfig other = new TalleLor.Components.Configs.OtherConfig();
			TalleLor.Components.Configs.BasicConfig basic = new TalleLor.Components.Configs.BasicConfig();
			MailQueue mq = new MailQueue();
			mq.FromAddress = other.SmtpAccount;
			mq.FromName = basic.ShopName;
			mq.ToName = email;
			mq.ToAddress = userEmail != "" ? userEmail : email;
			mq.Subject = format.EmailTitle.Replace("$ShopName$", basic.ShopName);
			mq.Body = format.EmailTemplate.Replace("$ShopName$", basic.ShopName).Replace("$Email$", HttpUtility.HtmlEncode(email)).Replace("$PassWord$", HttpUtility.HtmlEncode(password));
			mq.Insert();
		}

		/// <summary>
		/// 所有会员
		/// </summary>
		public DataTable GetUsers()
		{
			return Provider.GetUser();
		}

		/// <summary>
		/// 所有会员及其会员组
		/// </summary>
		public DataTable GetUsersAndGroup()
		{
			return Provider.GetUserAndGroup();
		}

		/// <summary>
		/// 按Key搜索会员
		/// </summary>
		public DataTable SearchUser()
		{
			return Provider.SearchUser(key);
		}

		/// <summary>
		/// 今天注册的会员
		/// </summary>
		public DataTable GetTodayRegisteredUsers()
		{
			return Provider.GetTodayRegisteredUsers();
		}

		/// <summary>
		/// 注册统计
		/// </summary>
		public DataTable GetCount(int _group, int year, int month)
		{
			return Provider.GetUserForStatistics(_group, year, month);
		}

		/// <summary>
		/// 会员的代金券
		/// </summary>
		public DataTable GetUserGiftCertificate()
		{
			return Provider.GetUserGiftCertificate(id);
		}
		#endregion

		#region Cookie
		/// <summary>
		/// 写入会员Cookie
		/// </summary>
		public void SetCookie()
		{
			// All sub-keys go out in one cookie; values are URL-encoded as Cookie.SetCookie does, so
			// Cookie.GetCookie reads them back.
			HttpCookie ck = new HttpCookie(cookieName);
			string[] values = { id.ToString(), email, userEmail };
			for (int i = 0; i < cookieKeys.Length; i++)
			{
				ck.Values[cookieKeys[i]] = HttpUtility.UrlEncode(values[i]);
			}
			Utils.Current.Response.AppendCookie(ck);
		}

		/// <summary>
		/// 由Cookie中的会员ID初始化
		/// </summary>
		public void InitFromCookie()
		{
			string uid = GetUserCookie(0);
			dataRow = uid == null ? null : Provider.GetUser(Convert.ToInt32(Utils.IsNumericForTry(uid, 0)));
			InitData(dataRow);
		}

		/// <summary>
		/// 读取会员Cookie的一项：0 UserID，1 Email，2 BEmail
		/// </summary>
		public static string GetUserCookie(int index)
		{
			return TalleLor.Components.Utility.Cookie.GetCookie(cookieName, cookieKeys[index], true);
		}

		/// <summary>
		/// 读取会员Cookie的一项
		/// </summary>
		public static string GetUserCookie(UserCookieType type)
		{
			return GetUserCookie((int)type);
		}

		/// <summary>
		/// 未登录时转到登录页，登录后返回当前页
		/// </summary>
		public static void CheckLogin()
		{
			if (GetUserCookie(0) == null)
			{
				Utils.Current.Response.Redirect("~/Login.aspx?Url=" + HttpUtility.UrlEncode(Utils.Current.Request.RawUrl));
			}
		}

		/// <summary>
		/// 最近浏览的商品（GoodsID, GoodsName...），最多count条
		/// </summary>
		public static DataTable GetRecentViewGoodsCookie(int count)
		{
			string value = TalleLor.Components.Utility.Cookie.GetCookie(recentViewCookieName);
			if (value == null || value == "") return null;
			System.Collections.ArrayList ids = new System.Collections.ArrayList();
			foreach (string s in value.Split(','))
			{
				int n;
				if (ids.Count < count && int.TryParse(s.Trim(), out n)) ids.Add(n.ToString());
			}
			if (ids.Count == 0) return null;
			return new User().Provider.GetGoods((string[])ids.ToArray(typeof(string)));
		}
		#endregion
	}
}
