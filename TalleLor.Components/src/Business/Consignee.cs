using System;
using System.Data;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 会员的收货人信息（CYVORIA_Consignee）
	/// </summary>
	public class Consignee : DbBaseClass
	{
		private int id = 0;
		private int userID = 0;
		private string name = "";
		private string address = "";
		private string zipCode = "";
		private string telephone = "";
		private string email = "";
		private int paymentID = 0;
		private int sendMethodID = 0;
		private DateTime joinDate = DateTime.Now;

		/// <summary>
		/// 构造函数
		/// </summary>
		public Consignee()
		{
		}

		/// <summary>
		/// 按ID实例化
		/// </summary>
		public Consignee(int consigneeID)
		{
			InitData(Provider.GetConsigneeByID(consigneeID));
		}

		/// <summary>
		/// 按收货人姓名实例化
		/// </summary>
		public Consignee(string consigneeName)
		{
			InitData(Provider.GetConsigneeByName(consigneeName));
		}

		private void InitData(DataRow dr)
		{
			if (dr != null)
			{
				id = Convert.ToInt32(dr["ConsigneeID"]);
				userID = Convert.ToInt32(dr["UserID"]);
				name = dr["CName"].ToString();
				address = dr["CAddress"].ToString();
				zipCode = dr["CZipCode"].ToString();
				telephone = dr["CTelephone"].ToString();
				email = dr["CEmail"].ToString();
				paymentID = Convert.ToInt32(dr["PayMentID"]);
				sendMethodID = Convert.ToInt32(dr["SendMethodID"]);
				joinDate = Convert.ToDateTime(dr["JoinDate"]);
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
		/// 会员ID
		/// </summary>
		public int UserID
		{
			get { return userID; }
			set { userID = value; }
		}
		/// <summary>
		/// 收货人姓名
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		/// <summary>
		/// 地址
		/// </summary>
		public string Address
		{
			get { return address; }
			set { address = value; }
		}
		/// <summary>
		/// 邮编
		/// </summary>
		public string ZipCode
		{
			get { return zipCode; }
			set { zipCode = value; }
		}
		/// <summary>
		/// 电话
		/// </summary>
		public string Telephone
		{
			get { return telephone; }
			set { telephone = value; }
		}
		/// <summary>
		/// Email
		/// </summary>
		public string Email
		{
			get { return email; }
			set { email = value; }
		}
		/// <summary>
		/// 支付方式ID
		/// </summary>
		public int PaymentID
		{
			get { return paymentID; }
			set { paymentID = value; }
		}
		/// <summary>
		/// 配送方式ID
		/// </summary>
		public int SendMethodID
		{
			get { return sendMethodID; }
			set { sendMethodID = value; }
		}
		/// <summary>
		/// 添加时间
		/// </summary>
		public DateTime JoinDate
		{
			get { return joinDate; }
			set { joinDate = value; }
		}
		#endregion

		#region 方法
		/// <summary>
		/// 添加
		/// </summary>
		public bool Insert()
		{
			return Provider.ConsigneeInsert(this);
		}

		/// <summary>
		/// 更新
		/// </summary>
		public bool Update()
		{
			return Provider.ConsigneeUpdate(this);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public bool Delete()
		{
			return Provider.ConsigneeDelete(id);
		}

		/// <summary>
		/// 会员的所有收货人
		/// </summary>
		public DataView GetConsigneeForDataView(int uID)
		{
			return Provider.GetConsigneeDataView(uID);
		}

		/// <summary>
		/// 会员最近的几个收货人
		/// </summary>
		public DataTable GetConsigneeForDataTable(int uID, int topNum)
		{
			return Provider.GetConsigneeDataTable(uID, topNum);
		}
		#endregion
	}
}
