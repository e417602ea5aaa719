using System;
using System.Data;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 帮助（CYVORIA_Help）
	/// </summary>
	public class Help : DbBaseClass
	{
		private int id = 0;
		private int classID = 0;
		private string title = "";
		private string content = "";
		private DateTime joinDate = DateTime.Now;
		private string key = "";

		/// <summary>
		/// 构造函数
		/// </summary>
		public Help()
		{
		}

		/// <summary>
		/// 按帮助ID实例化
		/// </summary>
		public Help(int id)
		{
			dataRow = Provider.GetHelp(id);
			if (dataRow != null)
			{
				this.id = Convert.ToInt32(dataRow["HelpID"]);
				classID = Convert.ToInt32(dataRow["ClassID"]);
				title = dataRow["HelpTitle"].ToString();
				content = dataRow["HelpContent"].ToString();
				joinDate = Convert.ToDateTime(dataRow["JoinDate"]);
			}
			else haveError = true;
		}

		/// <summary>
		/// 帮助ID
		/// </summary>
		public int ID
		{
			get { return id; }
		}
		/// <summary>
		/// 分类ID
		/// </summary>
		public int ClassID
		{
			get { return classID; }
			set { classID = value; }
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
		/// 添加时间
		/// </summary>
		public DateTime JoinDate
		{
			get { return joinDate; }
			set { joinDate = value; }
		}
		/// <summary>
		/// 搜索关键词（按标题）
		/// </summary>
		public string Key
		{
			get { return key; }
			set { key = value; }
		}

		/// <summary>
		/// 添加
		/// </summary>
		public bool Insert()
		{
			return Provider.HelpInsert(this);
		}

		/// <summary>
		/// 更新
		/// </summary>
		public bool Update()
		{
			return Provider.HelpUpdate(this);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public bool Delete()
		{
			return Provider.HelpDelete(id);
		}

		/// <summary>
		/// 所有帮助
		/// </summary>
		public DataTable GetHelp()
		{
			return Provider.GetHelp();
		}

		/// <summary>
		/// 一个分类的帮助
		/// </summary>
		public DataTable GetClassHelps(int classID)
		{
			return Provider.GetClassHelps(classID);
		}

		/// <summary>
		/// 后台列表：有关键词时按标题搜索，否则为全部帮助及其分类名
		/// </summary>
		public DataTable GetHelps()
		{
			if (key == null || key == "") return Provider.GetHelpClassAndHelp();
			return Provider.SearchHelp(this);
		}
	}
}
