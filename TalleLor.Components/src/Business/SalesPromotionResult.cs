using System;
using System.Data;
using System.Text;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 促销结果（CYVORIA_SalesPromotionResult）：满 MinConsumeMoney 时的赠品、代金券或折扣
	/// </summary>
	public class SalesPromotionResult : DbBaseClass
	{
		private int id = 0;
		private int spID = 0;
		private decimal minConsumeMoney = 0;
		private int result = 0;
		private decimal appendGoodsMoney = 0;
		private int presentMode = 0;

		/// <summary>
		/// 构造函数
		/// </summary>
		public SalesPromotionResult()
		{
		}

		/// <summary>
		/// 按ID实例化
		/// </summary>
		public SalesPromotionResult(int id)
		{
			dataRow = Provider.GetSalesPromotionResult(id);
			if (dataRow != null)
			{
				this.id = Convert.ToInt32(dataRow["ID"]);
				spID = Convert.ToInt32(dataRow["SPID"]);
				minConsumeMoney = Convert.ToDecimal(dataRow["MinConsumeMoney"]);
				result = Convert.ToInt32(dataRow["Re"]);
				appendGoodsMoney = Convert.ToDecimal(dataRow["AppendGoodsMoney"]);
				presentMode = Convert.ToInt32(dataRow["PresentMode"]);
			}
			else haveError = true;
		}

		/// <summary>
		/// 编号
		/// </summary>
		public int ID
		{
			get { return id; }
		}
		/// <summary>
		/// 促销策略ID
		/// </summary>
		public int SPID
		{
			get { return spID; }
			set { spID = value; }
		}
		/// <summary>
		/// 最低消费金额
		/// </summary>
		public decimal MinConsumeMoney
		{
			get { return minConsumeMoney; }
			set { minConsumeMoney = value; }
		}
		/// <summary>
		/// 结果：商品ID、代金券ID或折扣（列 Re）
		/// </summary>
		public int Result
		{
			get { return result; }
			set { result = value; }
		}
		/// <summary>
		/// 加价购的加价金额
		/// </summary>
		public decimal AppendGoodsMoney
		{
			get { return appendGoodsMoney; }
			set { appendGoodsMoney = value; }
		}
		/// <summary>
		/// 赠送方式
		/// </summary>
		public int PresentMode
		{
			get { return presentMode; }
		}

		/// <summary>
		/// 添加此促销结果
		/// </summary>
		public bool Insert()
		{
			return Provider.SalesPromotionResultInsert(this);
		}

		/// <summary>
		/// 删除此促销结果
		/// </summary>
		public bool Delete()
		{
			return Provider.SalesPromotionResultDelete(id);
		}

		/// <summary>
		/// 某个促销策略的结果（类型 1 赠送商品、2 赠送礼券、3 打折）
		/// </summary>
		public DataTable GetSalesPromotionResultsBySPID(int spType, int spID)
		{
			return Provider.GetSalesPromotionResultsBySPID(spType, spID);
		}

		/// <summary>
		/// 多个促销策略的结果
		/// </summary>
		/// <param name="spIDs">逗号分隔的促销策略ID</param>
		/// <param name="spType">促销类型</param>
		public DataTable GetSalesPromotionResultsByResults(string spIDs, int spType)
		{
			return Provider.GetSalesPromotionResultsBySPIDs(spIDs, spType);
		}

		/// <summary>
		/// 促销策略已有的赠品商品ID，逗号分隔
		/// </summary>
		public string GetSPGoodsIds(int spid)
		{
			DataTable dt = Provider.GetSalesPromotionResultsBySPID(1, spid);
			StringBuilder ids = new StringBuilder();
			if (dt != null)
			{
				foreach (DataRow dr in dt.Rows)
				{
					if (ids.Length > 0) ids.Append(",");
					ids.Append(Convert.ToInt32(dr["Re"]));
				}
			}
			return ids.ToString();
		}
	}
}
