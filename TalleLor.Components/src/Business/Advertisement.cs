using System;
using System.Data;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 广告（CYVORIA_Advertisement）。位置与尺寸（ShowPositioin, Left, Top, Width, Height）
	/// 以逗号连接存在 Config 列中。
	/// </summary>
	public class Advertisement : DbBaseClass
	{
		/// <summary>
		/// 广告方式的名称，下标为 ADMode
		/// </summary>
		public static readonly string[] ShowType = { "漂浮广告", "弹出窗口广告", "对联广告", "固定位置广告", "自定义广告" };
		/// <summary>
		/// 显示位置的名称，下标为 ShowPositioin
		/// </summary>
		public static readonly string[] Positioin = { "左上", "右上", "左下", "右下", "居中" };

		private int id = 0;
		private string name = "";
		private string title = "";
		private string content = "";
		private string imgUrl = "";
		private string linkUrl = "";
		private string keyFlag = "";
		private int adType = 0;
		private int adMode = 0;
		private bool isShow = true;
		private DateTime startTime = DateTime.Now;
		private DateTime endTime = DateTime.Now.AddMonths(1);
		private int showPositioin = 0;
		private int left = 0;
		private int top = 0;
		private int width = 0;
		private int height = 0;

		/// <summary>
		/// 构造函数
		/// </summary>
		public Advertisement()
		{
		}

		/// <summary>
		/// 按广告ID实例化
		/// </summary>
		public Advertisement(int id)
		{
			InitData(Provider.InitAdvertisementInfo(id));
		}

		/// <summary>
		/// 按引用标记实例化（取第一条）
		/// </summary>
		public Advertisement(string keyFlag)
		{
			DataTable dt = Provider.InitAdvertisementInfo(keyFlag);
			InitData(dt != null && dt.Rows.Count > 0 ? dt.Rows[0] : null);
		}

		/// <summary>
		/// 由列表中的一行实例化
		/// </summary>
		public Advertisement(DataRow dr)
		{
			InitData(dr);
		}

		private void InitData(DataRow dr)
		{
			if (dr != null)
			{
				id = Convert.ToInt32(dr["ADID"]);
				name = dr["ADName"].ToString();
				title = dr["ADTitle"].ToString();
				content = dr["aDContent"].ToString();
				imgUrl = dr["ImgUrl"].ToString();
				linkUrl = dr["LinkUrl"].ToString();
				keyFlag = dr["KeyFlag"].ToString();
				adType = Convert.ToInt32(dr["ADType"]);
				adMode = Convert.ToInt32(dr["ADMode"]);
				isShow = Convert.ToBoolean(dr["ShowType"]);
				startTime = Convert.ToDateTime(dr["StartTime"]);
				endTime = Convert.ToDateTime(dr["EndTime"]);
				Config = dr["Config"].ToString();
			}
			else haveError = true;
		}

		#region 属性
		/// <summary>
		/// 广告ID
		/// </summary>
		public int ID
		{
			get { return id; }
		}
		/// <summary>
		/// 名称
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		/// <summary>
		/// 标题（提示文字）
		/// </summary>
		public string Title
		{
			get { return title; }
			set { title = value; }
		}
		/// <summary>
		/// 文字广告的内容
		/// </summary>
		public string Content
		{
			get { return content; }
			set { content = value; }
		}
		/// <summary>
		/// 图片地址
		/// </summary>
		public string ImgUrl
		{
			get { return imgUrl; }
			set { imgUrl = value; }
		}
		/// <summary>
		/// 链接地址
		/// </summary>
		public string LinkUrl
		{
			get { return linkUrl; }
			set { linkUrl = value; }
		}
		/// <summary>
		/// 引用标记
		/// </summary>
		public string KeyFlag
		{
			get { return keyFlag; }
			set { keyFlag = value; }
		}
		/// <summary>
		/// 类型：0 图片，1 文字
		/// </summary>
		public int ADType
		{
			get { return adType; }
			set { adType = value; }
		}
		/// <summary>
		/// 广告方式，下标见 ShowType
		/// </summary>
		public int ADMode
		{
			get { return adMode; }
			set { adMode = value; }
		}
		/// <summary>
		/// 是否显示（列 ShowType）
		/// </summary>
		public bool IsShow
		{
			get { return isShow; }
			set { isShow = value; }
		}
		/// <summary>
		/// 开始时间
		/// </summary>
		public DateTime StartTime
		{
			get { return startTime; }
			set { startTime = value; }
		}
		/// <summary>
		/// 结束时间
		/// </summary>
		public DateTime EndTime
		{
			get { return endTime; }
			set { endTime = value; }
		}
		/// <summary>
		/// 显示位置，下标见 Positioin
		/// </summary>
		public int ShowPositioin
		{
			get { return showPositioin; }
			set { showPositioin = value; }
		}
		/// <summary>
		/// 左边距
		/// </summary>
		public int Left
		{
			get { return left; }
			set { left = value; }
		}
		/// <summary>
		/// 上边距
		/// </summary>
		public int Top
		{
			get { return top; }
			set { top = value; }
		}
		/// <summary>
		/// 宽度
		/// </summary>
		public int Width
		{
			get { return width; }
			set { width = value; }
		}
		/// <summary>
		/// 高度
		/// </summary>
		public int Height
		{
			get { return height; }
			set { height = value; }
		}
		/// <summary>
		/// 存储形式的位置与尺寸："ShowPositioin,Left,Top,Width,Height"
		/// </summary>
		public string Config
		{
			get { return string.Join(",", new string[] { showPositioin.ToString(), left.ToString(), top.ToString(), width.ToString(), height.ToString() }); }
			set
			{
				int[] values = new int[5];
				string[] parts = (value ?? "").Split(',');
				for (int i = 0; i < values.Length && i < parts.Length; i++)
				{
					int.TryParse(parts[i].Trim(), out values[i]);
				}
				showPositioin = values[0];
				left = values[1];
				top = values[2];
				width = values[3];
				height = values[4];
			}
		}
		/// <summary>
		/// 现在是否应显示：开启且在起止时间内
		/// </summary>
		public bool Enabled
		{
			get
			{
				DateTime now = DateTime.Now;
				return isShow && startTime <= now && now <= endTime;
			}
		}
		#endregion

		#region 方法
		/// <summary>
		/// 添加
		/// </summary>
		public bool Insert()
		{
			return Provider.AdvertisementInsert(this);
		}

		/// <summary>
		/// 更新
		/// </summary>
		public bool Update()
		{
			return Provider.AdvertisementUpdate(this);
		}

		/// <summary>
		/// 删除广告
		/// </summary>
		public bool Delete(int adID)
		{
			return Provider.AdvertisementDelete(adID);
		}

		/// <summary>
		/// 切换广告的显示状态
		/// </summary>
		public void SwitchIsShow(int adID)
		{
			Provider.AdvertisementSwitchIsShow(adID);
		}

		/// <summary>
		/// 所有广告
		/// </summary>
		public DataTable GetAdvertisementsForTable()
		{
			return Provider.InitAdvertisementInfo();
		}

		/// <summary>
		/// 补全链接地址：没有协议、也不是站内路径的加上 http://
		/// </summary>
		public static string GetFixedADImageUrl(string url)
		{
			if (url == null || url == "") return url;
			if (url.IndexOf("://") > 0 || url.StartsWith("/") || url.StartsWith("~") || url.StartsWith(".") || url.StartsWith("#")) return url;
			return "http://" + url;
		}
		#endregion
	}
}
