using System;
using System.Data;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 代金券（CYVORIA_GiftCertificate），会员持有数在 CYVORIA_GCUser
	/// </summary>
	public class GiftCertificate : DbBaseClass
	{
		private int id = 0;
		private string name = "";
		private string number = "";
		private string identifyingCode = "";
		private decimal money = 0;
		private decimal minConsumeMoney = 0;
		private DateTime startTime = DateTime.Now;
		private DateTime endTime = DateTime.Now;
		private string explain = "";

		/// <summary>
		/// 构造函数
		/// </summary>
		public GiftCertificate()
		{
		}

		/// <summary>
		/// 按ID实例化
		/// </summary>
		public GiftCertificate(int id)
		{
			InitData(Provider.GetGiftCertificate(id));
		}

		/// <summary>
		/// 按代金券号实例化
		/// </summary>
		public GiftCertificate(string number)
		{
			InitData(Provider.GetGiftCertificate(number));
		}

		private void InitData(DataRow dr)
		{
			if (dr != null)
			{
				id = Convert.ToInt32(dr["GCID"]);
				name = dr["GCName"].ToString();
				number = dr["GCNumber"].ToString();
				identifyingCode = dr["IdentifyingCode"].ToString();
				money = Convert.ToDecimal(dr["GCMoney"]);
				minConsumeMoney = Convert.ToDecimal(dr["MinConsumeMoney"]);
				startTime = Convert.ToDateTime(dr["StartTime"]);
				endTime = Convert.ToDateTime(dr["EndTime"]);
				explain = dr["GCExplain"].ToString();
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
		/// 代金券号
		/// </summary>
		public string Number
		{
			get { return number; }
			set { number = value; }
		}
		/// <summary>
		/// 验证码（会员激活时核对）
		/// </summary>
		public string IdentifyingCode
		{
			get { return identifyingCode; }
			set { identifyingCode = value; }
		}
		/// <summary>
		/// 面额
		/// </summary>
		public decimal Money
		{
			get { return money; }
			set { money = value; }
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
		/// 说明
		/// </summary>
		public string Explain
		{
			get { return explain; }
			set { explain = value; }
		}
		#endregion

		#region 方法
		/// <summary>
		/// 添加
		/// </summary>
		public bool Insert()
		{
			return Provider.GiftCertificateInsert(this);
		}

		/// <summary>
		/// 更新
		/// </summary>
		public bool Update()
		{
			return Provider.GiftCertificateUpdate(this);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public bool Delete()
		{
			return Provider.GiftCertificateDelete(id);
		}

		/// <summary>
		/// 会员得到一张此代金券
		/// </summary>
		public bool AddUser(int userID)
		{
			return AddUser(userID, false);
		}

		/// <summary>
		/// 会员得到此代金券
		/// </summary>
		/// <param name="activation">是否为会员自行激活（已持有时不再增加）</param>
		/// <returns>为会员新建持有记录时为真</returns>
		public bool AddUser(int userID, bool activation)
		{
			return Provider.GCAddUser(id, userID, activation);
		}

		/// <summary>
		/// 会员用掉一张此代金券
		/// </summary>
		public bool RemoveUser(int userID)
		{
			return Provider.GCRemoveUser(id, userID);
		}

		/// <summary>
		/// 所有代金券
		/// </summary>
		public DataTable GetGiftCertificates()
		{
			return Provider.GetGiftCertificates();
		}
		#endregion
	}
}
