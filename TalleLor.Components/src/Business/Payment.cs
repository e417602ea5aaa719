using System;
using System.Data;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 支付方式（CYVORIA_Payment）
	/// </summary>
	public class Payment : DbBaseClass
	{
		private int id = 0;
		private string name = "";
		private string detail = "";
		private bool isDefault = false;
		private bool isDisabled = false;
		private int orders = 0;

		/// <summary>
		/// 构造函数
		/// </summary>
		public Payment()
		{
		}

		/// <summary>
		/// 按ID实例化
		/// </summary>
		public Payment(int id)
		{
			dataRow = Provider.GetPayment(id);
			if (dataRow != null)
			{
				this.id = Convert.ToInt32(dataRow["PaymentID"]);
				name = dataRow["PayMentName"].ToString();
				detail = dataRow["PayMentDetail"].ToString();
				isDefault = Convert.ToBoolean(dataRow["IsDefault"]);
				isDisabled = Convert.ToBoolean(dataRow["IsDisabled"]);
				orders = Convert.ToInt32(dataRow["Orders"]);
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
		/// 名称
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		/// <summary>
		/// 说明
		/// </summary>
		public string Detail
		{
			get { return detail; }
			set { detail = value; }
		}
		/// <summary>
		/// 是否默认
		/// </summary>
		public bool IsDefault
		{
			get { return isDefault; }
			set { isDefault = value; }
		}
		/// <summary>
		/// 可用状态（列表 GetPayment(true) 取此项为真的）
		/// </summary>
		public bool IsDisabled
		{
			get { return isDisabled; }
			set { isDisabled = value; }
		}
		/// <summary>
		/// 排序号
		/// </summary>
		public int Orders
		{
			get { return orders; }
		}

		/// <summary>
		/// 添加
		/// </summary>
		public bool Insert()
		{
			return Provider.PaymentInsert(this);
		}

		/// <summary>
		/// 更新
		/// </summary>
		public bool Update()
		{
			return Provider.PaymentUpdate(this);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public bool Delete()
		{
			return Provider.PaymentDelete(id);
		}

		/// <summary>
		/// 交换排序（Up/Down）
		/// </summary>
		public bool SwitchPayment(string state)
		{
			return Provider.SwitchPayment(this, state);
		}

		/// <summary>
		/// 所有支付方式
		/// </summary>
		public DataTable GetPayment()
		{
			return Provider.GetPayment();
		}

		/// <summary>
		/// 前台可用的支付方式
		/// </summary>
		public DataTable GetPayment(bool state)
		{
			return Provider.GetPayment(state);
		}
	}
}
