using System;
using System.Data;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 会员登录日志（CYVORIA_Log）
	/// </summary>
	public class Log : DbBaseClass
	{
		private int id = 0;
		private int userID = 0;
		private string loginIP = "";
		private DateTime loginDate = DateTime.Now;

		/// <summary>
		/// 构造函数
		/// </summary>
		public Log()
		{
		}

		/// <summary>
		/// 按日志ID实例化
		/// </summary>
		public Log(int id)
		{
			dataRow = Provider.GetLog(id);
			if (dataRow != null)
			{
				this.id = Convert.ToInt32(dataRow["LogID"]);
				userID = Convert.ToInt32(dataRow["UserID"]);
				loginIP = dataRow["LoginIp"].ToString();
				loginDate = Convert.ToDateTime(dataRow["LoginDate"]);
			}
			else haveError = true;
		}

		/// <summary>
		/// 日志ID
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
		/// 登录IP
		/// </summary>
		public string LoginIP
		{
			get { return loginIP; }
			set { loginIP = value; }
		}
		/// <summary>
		/// 登录时间
		/// </summary>
		public DateTime LoginDate
		{
			get { return loginDate; }
			set { loginDate = value; }
		}

		/// <summary>
		/// 插入日志
		/// </summary>
		public bool Insert()
		{
			return Provider.LogInsert(this);
		}

		/// <summary>
		/// 删除日志
		/// </summary>
		public bool Delete()
		{
			return Provider.LogDelete(id);
		}

		/// <summary>
		/// 会员最近的登录日志
		/// </summary>
		public DataView GetUserLog(int uID)
		{
			return Provider.GetUserLog(uID);
		}
	}
}
