using System;
using System.Data;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 促销策略（CYVORIA_SalesPromotion）。SPType：1 加价购/赠品，2 赠代金券，3 打折。
	/// </summary>
	public class SalesPromotion : DbBaseClass
	{
		private int id = 0;
		private string name = "";
		private int spType = 1;
		private DateTime startTime = DateTime.Now;
		private DateTime endTime = DateTime.Now;
		private bool enabled = false;
		private string explain = "";
		private bool isAllGoods = false;

		/// <summary>
		/// 构造函数
		/// </summary>
		public SalesPromotion()
		{
		}

		/// <summary>
		/// 按ID实例化
		/// </summary>
		public SalesPromotion(int id)
		{
			dataRow = Provider.GetSalesPromotion(id);
			if (dataRow != null)
			{
				this.id = Convert.ToInt32(dataRow["SPID"]);
				name = dataRow["SPName"].ToString();
				spType = Convert.ToInt32(dataRow["SPType"]);
				startTime = Convert.ToDateTime(dataRow["StartTime"]);
				endTime = Convert.ToDateTime(dataRow["EndTime"]);
				enabled = Convert.ToBoolean(dataRow["Enabled"]);
				explain = dataRow["Explain"].ToString();
				isAllGoods = Convert.ToBoolean(dataRow["IsAllGoods"]);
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
		/// 名称
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		/// <summary>
		/// 类型：1 加价购，2 赠代金券，3 打折
		/// </summary>
		public int SPType
		{
			get { return spType; }
			set { spType = value; }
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
		/// 是否启用
		/// </summary>
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}
		/// <summary>
		/// 说明
		/// </summary>
		public string Explain
		{
			get { return explain; }
			set { explain = value; }
		}
		/// <summary>
		/// 是否用于整站（全部商品）
		/// </summary>
		public bool IsAllGoods
		{
			get { return isAllGoods; }
			set { isAllGoods = value; }
		}
		/// <summary>
		/// 现在是否可用：存在、已启用且在起止时间内
		/// </summary>
		public bool IsMayUse
		{
			get
			{
				DateTime now = DateTime.Now;
				return !haveError && id != 0 && enabled && startTime <= now && now <= endTime;
			}
		}
		#endregion

		#region 方法
		/// <summary>
		/// 添加
		/// </summary>
		public bool Insert()
		{
			return Provider.SalesPromotionInsert(this);
		}

		/// <summary>
		/// 更新
		/// </summary>
		public bool Update()
		{
			return Provider.SalesPromotionUpdate(this);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public bool Delete()
		{
			return Provider.SalesPromotionDelete(id);
		}

		/// <summary>
		/// 所有促销策略
		/// </summary>
		public DataTable GetSalesPromotions()
		{
			return Provider.GetSalesPromotions();
		}

		/// <summary>
		/// 已启用的整站促销策略的ID，没有时为 0
		/// </summary>
		public int GetEnabledSPId()
		{
			return Provider.GetSalesPromotionCountByEnabledAndIsAllGoods();
		}
		#endregion
	}
}
