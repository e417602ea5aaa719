using System;
using System.Data;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 帮助分类（CYVORIA_HelpClass）
	/// </summary>
	public class HelpCategory : DbBaseClass
	{
		private int id = 0;
		private string name = "";
		private int orders = 0;
		private DateTime joinDate = DateTime.Now;

		/// <summary>
		/// 构造函数
		/// </summary>
		public HelpCategory()
		{
		}

		/// <summary>
		/// 按分类ID实例化
		/// </summary>
		public HelpCategory(int id)
		{
			dataRow = Provider.GetHelpClass(id);
			if (dataRow != null)
			{
				this.id = Convert.ToInt32(dataRow["ClassID"]);
				name = dataRow["ClassName"].ToString();
				orders = Convert.ToInt32(dataRow["Orders"]);
				joinDate = Convert.ToDateTime(dataRow["JoinDate"]);
			}
			else haveError = true;
		}

		/// <summary>
		/// 分类ID（插入后由数据层写回）
		/// </summary>
		public int ID
		{
			get { return id; }
			set { id = value; }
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
		/// 排序号
		/// </summary>
		public int Orders
		{
			get { return orders; }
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
		/// 添加
		/// </summary>
		public bool Insert()
		{
			return Provider.HelpClassInsert(this);
		}

		/// <summary>
		/// 更新
		/// </summary>
		public bool Update()
		{
			return Provider.HelpClassUpdate(this);
		}

		/// <summary>
		/// 删除分类及其下的帮助
		/// </summary>
		public bool Delete()
		{
			Provider.HelpDeleteClass(id);
			return Provider.HelpClassDelete(id);
		}

		/// <summary>
		/// 交换排序（Up/Down）
		/// </summary>
		public bool SwitchHelpClass(string state)
		{
			return Provider.SwitchHelpClass(this, state);
		}

		/// <summary>
		/// 所有帮助分类
		/// </summary>
		public DataTable GetHelpClass()
		{
			return Provider.GetHelpClass();
		}

		/// <summary>
		/// 页脚的帮助菜单（所有分类）
		/// </summary>
		public DataTable InitHelpMenu()
		{
			return Provider.GetHelpClass();
		}
	}
}
