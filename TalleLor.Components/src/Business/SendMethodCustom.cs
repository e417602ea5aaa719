using System;
using System.Data;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 按重量计费的配送方式设置（CYVORIA_SendMethodCustom）
	/// </summary>
	public class SendMethodCustom : DbBaseClass
	{
		private int sID = 0;
		private decimal money = 0;
		private float weight = 0;
		private float unit = 1;
		private decimal perUnit = 0;
		private decimal maxMoney = 0;

		/// <summary>
		/// 构造函数
		/// </summary>
		public SendMethodCustom()
		{
		}

		/// <summary>
		/// 按配送方式ID实例化
		/// </summary>
		public SendMethodCustom(int sendMethodID)
		{
			dataRow = Provider.GetSendMethodCustom(sendMethodID);
			if (dataRow != null)
			{
				DataColumnCollection columns = dataRow.Table.Columns;
				sID = columns.Contains("SID") ? Convert.ToInt32(dataRow["SID"]) : Convert.ToInt32(dataRow["SendMethodID"]);
				money = Convert.ToDecimal(dataRow[columns.Contains("SendMethodMoneyB") ? "SendMethodMoneyB" : "SendMethodMoney"]);
				weight = Convert.ToSingle(dataRow["SendMethodWeight"]);
				unit = Convert.ToSingle(dataRow["SendMethodUnit"]);
				perUnit = Convert.ToDecimal(dataRow["SendMethodPerUnit"]);
				maxMoney = Convert.ToDecimal(dataRow["SendMethodMaxMoney"]);
			}
			else haveError = true;
		}

		/// <summary>
		/// 编号（SQL Server 库的 SID 列）
		/// </summary>
		public int SID
		{
			get { return sID; }
		}
		/// <summary>
		/// 首重费用
		/// </summary>
		public decimal Money
		{
			get { return money; }
			set { money = value; }
		}
		/// <summary>
		/// 首重
		/// </summary>
		public float Weight
		{
			get { return weight; }
			set { weight = value; }
		}
		/// <summary>
		/// 续重单位
		/// </summary>
		public float Unit
		{
			get { return unit; }
			set { unit = value; }
		}
		/// <summary>
		/// 每续重单位的费用
		/// </summary>
		public decimal PerUnit
		{
			get { return perUnit; }
			set { perUnit = value; }
		}
		/// <summary>
		/// 最高费用
		/// </summary>
		public decimal MaxMoney
		{
			get { return maxMoney; }
			set { maxMoney = value; }
		}
	}
}
