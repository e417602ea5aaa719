using System;
using System.Data;
using System.Web.UI.WebControls;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 文章分类（CYVORIA_ArticleClass），两级：ParentID 为 0 的是一级分类
	/// </summary>
	public class NewsCategory : DbBaseClass
	{
		private int id = 0;
		private string name = "";
		private int parentID = 0;
		private int orders = 0;
		private int amount = 0;
		private int child = 0;
		private bool isShow = true;
		private string orderState = "";

		/// <summary>
		/// 构造函数
		/// </summary>
		public NewsCategory()
		{
		}

		/// <summary>
		/// 按分类ID实例化
		/// </summary>
		public NewsCategory(int id)
		{
			dataRow = Provider.GetArticleClass(id);
			if (dataRow != null)
			{
				this.id = Convert.ToInt32(dataRow["ClassID"]);
				name = dataRow["ClassName"].ToString();
				parentID = Convert.ToInt32(dataRow["ParentID"]);
				orders = Convert.ToInt32(dataRow["Orders"]);
				amount = Convert.ToInt32(dataRow["Amount"]);
				child = Convert.ToInt32(dataRow["Child"]);
				isShow = Convert.ToBoolean(dataRow["IsShow"]);
			}
			else haveError = true;
		}

		#region 属性
		/// <summary>
		/// 分类ID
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
		/// 父分类ID
		/// </summary>
		public int ParentID
		{
			get { return parentID; }
			set { parentID = value; }
		}
		/// <summary>
		/// 排序号
		/// </summary>
		public int Orders
		{
			get { return orders; }
		}
		/// <summary>
		/// 文章数
		/// </summary>
		public int Amount
		{
			get { return amount; }
		}
		/// <summary>
		/// 子分类数
		/// </summary>
		public int Child
		{
			get { return child; }
		}
		/// <summary>
		/// 是否显示
		/// </summary>
		public bool IsShow
		{
			get { return isShow; }
			set { isShow = value; }
		}
		/// <summary>
		/// 排序方向（Up/Down），由 Compositor 使用
		/// </summary>
		public string OrderState
		{
			get { return orderState; }
			set { orderState = value; }
		}
		#endregion

		#region 方法
		/// <summary>
		/// 添加
		/// </summary>
		public bool Insert()
		{
			return Provider.ArticleClassInsert(this);
		}

		/// <summary>
		/// 更新
		/// </summary>
		public bool Update()
		{
			return Provider.ArticleClassUpdate(this);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public bool Delete()
		{
			return Provider.ArticleClassDelete(this);
		}

		/// <summary>
		/// 按 OrderState 与同级分类交换排序
		/// </summary>
		public bool Compositor()
		{
			return Provider.ArticleClassCompositor(this);
		}

		/// <summary>
		/// 子分类
		/// </summary>
		public DataTable GetArticleChildClass(int _parentID)
		{
			return Provider.GetArticleChildClasses(_parentID);
		}

		/// <summary>
		/// 分类及其直接子分类的ID
		/// </summary>
		public string[] GetArticleClassID(int classID)
		{
			DataTable dt = Provider.GetArticleClassList(classID);
			if (dt == null) return new string[] { classID.ToString() };
			string[] ids = new string[dt.Rows.Count];
			for (int i = 0; i < ids.Length; i++)
			{
				ids[i] = dt.Rows[i]["ClassID"].ToString();
			}
			return ids;
		}

		/// <summary>
		/// 按树排列的所有分类：每个一级分类后紧跟它的子分类
		/// </summary>
		public DataTable GetArticleClassForCompositor()
		{
			DataTable all = Provider.GetArticleClass();
			if (all == null) return null;
			DataTable dt = all.Clone();
			AddChildren(all, dt, 0);
			return dt;
		}

		private void AddChildren(DataTable all, DataTable dt, int _parentID)
		{
			foreach (DataRow dr in all.Select("ParentID = " + _parentID, "Orders DESC"))
			{
				dt.ImportRow(dr);
				AddChildren(all, dt, Convert.ToInt32(dr["ClassID"]));
			}
		}

		/// <summary>
		/// 绑定一级分类到下拉框（选择父分类用），首项“无”的值为 0
		/// </summary>
		public void BinderDropDownList(DropDownList ddl, DataTable dt, int selectedID)
		{
			BinderDropDownList(ddl, dt, selectedID, false);
		}

		/// <summary>
		/// 绑定分类到下拉框，首项“无”的值为 0
		/// </summary>
		/// <param name="showChild">是否同时列出子分类（缩进显示）</param>
		public void BinderDropDownList(DropDownList ddl, DataTable dt, int selectedID, bool showChild)
		{
			ddl.Items.Clear();
			ddl.Items.Add(new ListItem("无", "0"));
			if (dt != null)
			{
				foreach (DataRow dr in dt.Rows)
				{
					bool isChild = Convert.ToInt32(dr["ParentID"]) != 0;
					if (isChild && !showChild) continue;
					ListItem item = new ListItem((isChild ? "　├" : "") + dr["ClassName"].ToString(), dr["ClassID"].ToString());
					ddl.Items.Add(item);
				}
			}
			ListItem selected = ddl.Items.FindByValue(selectedID.ToString());
			if (selected != null)
			{
				ddl.ClearSelection();
				selected.Selected = true;
			}
		}
		#endregion
	}
}
