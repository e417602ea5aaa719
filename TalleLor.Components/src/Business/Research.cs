using System;
using System.Data;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 调查（CYVORIA_Research）
	/// </summary>
	public class Research : DbBaseClass
	{
		private int id = 0;
		private string name = "";
		private string content = "";
		private int type = 0;
		private bool isShow = false;
		private int browseCount = 0;
		private DateTime joinDate = DateTime.Now;
		private ResearchItem[] showedItems = null;

		/// <summary>
		/// 构造函数
		/// </summary>
		public Research()
		{
		}

		/// <summary>
		/// 按调查ID实例化
		/// </summary>
		public Research(int id)
		{
			InitData(Provider.GetResearch(id));
		}

		/// <summary>
		/// 当前显示的调查（没有时 HaveError 为真）
		/// </summary>
		public static Research Current
		{
			get
			{
				Research rs = new Research();
				rs.InitData(rs.Provider.GetCurrentResearch());
				return rs;
			}
		}

		private void InitData(DataRow dr)
		{
			if (dr != null)
			{
				id = Convert.ToInt32(dr["ID"]);
				name = dr["Name"].ToString();
				content = dr["Content"].ToString();
				type = Convert.ToInt32(dr["Type"]);
				isShow = Convert.ToBoolean(dr["IsShow"]);
				browseCount = Convert.ToInt32(dr["BrowseCount"]);
				joinDate = Convert.ToDateTime(dr["JoinDate"]);
			}
			else haveError = true;
		}

		#region 属性
		/// <summary>
		/// 调查ID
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
		/// 调查内容（问题）
		/// </summary>
		public string Content
		{
			get { return content; }
			set { content = value; }
		}
		/// <summary>
		/// 类型：0 单选，1 多选
		/// </summary>
		public int Type
		{
			get { return type; }
			set { type = value; }
		}
		/// <summary>
		/// 是否为前台显示的调查
		/// </summary>
		public bool IsShow
		{
			get { return isShow; }
			set { isShow = value; }
		}
		/// <summary>
		/// 参与次数
		/// </summary>
		public int BrowseCount
		{
			get { return browseCount; }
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
		/// 前台显示的选项
		/// </summary>
		public ResearchItem[] ShowedItems
		{
			get
			{
				if (showedItems == null)
				{
					DataTable dt = GetResearchItemByIsShow();
					showedItems = new ResearchItem[dt == null ? 0 : dt.Rows.Count];
					for (int i = 0; i < showedItems.Length; i++)
					{
						showedItems[i] = new ResearchItem(dt.Rows[i]);
					}
				}
				return showedItems;
			}
		}
		#endregion

		#region 方法
		/// <summary>
		/// 添加
		/// </summary>
		public bool Insert()
		{
			return Provider.ResearchInsert(this);
		}

		/// <summary>
		/// 更新
		/// </summary>
		public bool Update()
		{
			return Provider.ResearchUpdate(this);
		}

		/// <summary>
		/// 删除调查及其选项
		/// </summary>
		public bool Delete()
		{
			return Provider.ResearchDelete(id);
		}

		/// <summary>
		/// 设置显示状态（同时只显示一个调查）
		/// </summary>
		public bool UpdateForIsShow()
		{
			return Provider.ResearchUpdateForIsShow(this);
		}

		/// <summary>
		/// 所选选项各加一票
		/// </summary>
		/// <param name="ids">逗号分隔的选项ID</param>
		public bool ResearchUpdateForInc(string ids)
		{
			return Provider.ResearchUpdateForInc(ids);
		}

		/// <summary>
		/// 参与次数加一
		/// </summary>
		public bool ResearchUpdateForIncBySelf()
		{
			return Provider.ResearchUpdateForIncBySelf(id);
		}

		/// <summary>
		/// 所有调查
		/// </summary>
		public DataTable GetAllResearch()
		{
			return Provider.GetResearch();
		}

		/// <summary>
		/// 前台显示的选项
		/// </summary>
		public DataTable GetResearchItemByIsShow()
		{
			return Provider.GetResearchItemByIsShow(id);
		}

		/// <summary>
		/// 本调查的全部选项（后台选项列表）
		/// </summary>
		public DataTable GetResearchItems()
		{
			return Provider.GetResearchItemByResearchID(id);
		}

		/// <summary>
		/// 选项数
		/// </summary>
		public int GetResearchItemCount()
		{
			return Provider.GetResearchItemCount(id);
		}
		#endregion
	}
}
