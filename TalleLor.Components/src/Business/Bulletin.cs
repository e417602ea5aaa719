using System;
using System.Data;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 公告（CYVORIA_Bulletin）
	/// </summary>
	public class Bulletin : DbBaseClass
	{
		private int id = 0;
		private string title = "";
		private string content = "";
		private int order = 0;
		private DateTime startTime = DateTime.Now;
		private DateTime endTime = DateTime.Now;
		private DateTime joinDate = DateTime.Now;

		/// <summary>
		/// 构造函数
		/// </summary>
		public Bulletin()
		{
		}

		/// <summary>
		/// 按公告ID实例化
		/// </summary>
		public Bulletin(int id)
		{
			dataRow = Provider.GetBulletin(id);
			if (dataRow != null)
			{
				this.id = Convert.ToInt32(dataRow["BulletinID"]);
				title = dataRow["BulletinTitle"].ToString();
				content = dataRow["BulletinContent"].ToString();
				order = Convert.ToInt32(dataRow["BulletinOrder"]);
				if (dataRow["BulletinStart"] != DBNull.Value) startTime = Convert.ToDateTime(dataRow["BulletinStart"]);
				if (dataRow["BulletinEnd"] != DBNull.Value) endTime = Convert.ToDateTime(dataRow["BulletinEnd"]);
				joinDate = Convert.ToDateTime(dataRow["JoinDate"]);
			}
			else haveError = true;
		}

		/// <summary>
		/// 公告ID
		/// </summary>
		public int ID
		{
			get { return id; }
		}
		/// <summary>
		/// 标题
		/// </summary>
		public string Title
		{
			get { return title; }
			set { title = value; }
		}
		/// <summary>
		/// 内容
		/// </summary>
		public string Content
		{
			get { return content; }
			set { content = value; }
		}
		/// <summary>
		/// 排序号
		/// </summary>
		public int Order
		{
			get { return order; }
		}
		/// <summary>
		/// 开始时间
		/// </summary>
		public DateTime StartTime
		{
			get { return startTime; }
		}
		/// <summary>
		/// 结束时间
		/// </summary>
		public DateTime EndTime
		{
			get { return endTime; }
		}
		/// <summary>
		/// 发布时间
		/// </summary>
		public DateTime JoinDate
		{
			get { return joinDate; }
			set { joinDate = value; }
		}

		/// <summary>
		/// 添加
		/// </summary>
		public bool Insert()
		{
			return Provider.BulletinInsert(this);
		}

		/// <summary>
		/// 更新
		/// </summary>
		public bool Update()
		{
			return Provider.BulletinUpdate(this);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public bool Delete()
		{
			return Provider.BulletinDelete(id);
		}

		/// <summary>
		/// 交换排序（Up/Down）
		/// </summary>
		public bool SwitchBulletin(string state)
		{
			return Provider.SwitchBulletin(this, state);
		}

		/// <summary>
		/// 后台公告列表
		/// </summary>
		public DataTable GetBulletinsForTable()
		{
			return Provider.GetBulletin();
		}

		/// <summary>
		/// 首页滚动公告
		/// </summary>
		public DataView GetIndexBulletin()
		{
			return Provider.GetIndexBulletin();
		}
	}
}
