using System;
using System.Data;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 调查选项（CYVORIA_ResearchItem）
	/// </summary>
	public class ResearchItem : DbBaseClass
	{
		private int id = 0;
		private int researchID = 0;
		private int order = 0;
		private string content = "";
		private bool isSelect = false;
		private bool isShow = true;
		private int chooseCount = 0;
		private Research parent = null;

		/// <summary>
		/// 构造函数
		/// </summary>
		public ResearchItem()
		{
		}

		/// <summary>
		/// 按选项ID实例化
		/// </summary>
		public ResearchItem(int id)
		{
			InitData(Provider.GetResearchItem(id));
		}

		/// <summary>
		/// 由数据行实例化
		/// </summary>
		internal ResearchItem(DataRow dr)
		{
			InitData(dr);
		}

		private void InitData(DataRow dr)
		{
			if (dr != null)
			{
				id = Convert.ToInt32(dr["ID"]);
				researchID = Convert.ToInt32(dr["ResearchID"]);
				order = Convert.ToInt32(dr["Order"]);
				content = dr["Content"].ToString();
				isSelect = Convert.ToBoolean(dr["IsSelected"]);
				isShow = Convert.ToBoolean(dr["IsShow"]);
				chooseCount = Convert.ToInt32(dr["ChooseCount"]);
			}
			else haveError = true;
		}

		/// <summary>
		/// 选项ID
		/// </summary>
		public int ID
		{
			get { return id; }
		}
		/// <summary>
		/// 所属调查ID
		/// </summary>
		public int ResearchID
		{
			get { return researchID; }
			set { researchID = value; parent = null; }
		}
		/// <summary>
		/// 排序号
		/// </summary>
		public int Order
		{
			get { return order; }
		}
		/// <summary>
		/// 选项内容
		/// </summary>
		public string Content
		{
			get { return content; }
			set { content = value; }
		}
		/// <summary>
		/// 是否默认选中
		/// </summary>
		public bool IsSelect
		{
			get { return isSelect; }
			set { isSelect = value; }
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
		/// 得票数
		/// </summary>
		public int ChooseCount
		{
			get { return chooseCount; }
		}
		/// <summary>
		/// 所属调查
		/// </summary>
		public Research Parent
		{
			get
			{
				if (parent == null) parent = new Research(researchID);
				return parent;
			}
		}

		/// <summary>
		/// 添加
		/// </summary>
		public bool Insert()
		{
			return Provider.ResearchItemInsert(this);
		}

		/// <summary>
		/// 更新
		/// </summary>
		public bool Update()
		{
			return Provider.ResearchItemUpdate(this);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public bool Delete()
		{
			return Provider.ResearchItemDelete(id);
		}
	}
}
