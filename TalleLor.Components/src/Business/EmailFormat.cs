/*
 * Loads one email template record (type, title, body, explanation, send flag) through Provider and
 * saves it back with Update. A record can be found by id, by type name, or by an EmailTypes value,
 * which is first mapped to its stored type name. Each constructor passes the returned row to
 * InitData, which copies the columns into fields.
 */
using System;
using System.Data;
using System.Collections;


namespace TalleLor.Components.Business
{
	/// <summary>
	/// EmailFormat 的摘要说明。
	/// </summary>
	public class EmailFormat : DbBaseClass
	{
		/// <summary>
		/// 编号
		/// </summary>
		public int ID
		{
			get {return id;}
		}
		/// <summary>
		/// 类型名称
		/// </summary>
		public string EmailType
		{
			get {return emailType;}
			set{emailType = value;}
		}
		/// <summary>
		/// 标题
		/// </summary>
		public string EmailTitle
		{
			get {return emailTitle;}
			// The filter runs only through this setter. Values that InitData reads from the row go
			// straight into the field.
			set {emailTitle = Utils.GetFilterSql(value);}
		}
		/// <summary>
		/// 模版
		/// </summary>
		public string EmailTemplate
		{
			get{return emailTemplate;}
			set {emailTemplate = Utils.GetFilterSql(value);}
		}
		/// <summary>
		/// 说明
		/// </summary>
		public string Explain
		{
			// This is read-only and set only from the row's ExplainInfo column.
			get {return explainInfo;}
		}

		public bool IsSend
		{
			get{return isSend;}
			set{isSend = value;}
		}

		private int id = 0;
		private string emailType = "";
		private string emailTitle = "";
		private string emailTemplate = "";
		private string explainInfo = "";
		private bool isSend = true;

		/// <summary>
		/// This stays null unless the EmailTypes constructor fills it.
		/// </summary>
		private Hashtable emailTypeNames = null;

		public EmailFormat()
		{
			
		}
		
		/// <summary>
		/// 根据编号读取信息
		/// </summary>
		/// <param name="_id">编号</param>
		public EmailFormat(int _id)
		{
			dataRow = Provider.GetEmailType(_id);
			InitData(dataRow);
		}

		
		/// <summary>
		/// 根据类型读取
		/// </summary>
		/// <param name="_type"></param>
		public EmailFormat(string _type)
		{
			dataRow = Provider.GetEmailType(_type);
			InitData(dataRow);
		}

		/// <summary>
		/// 根据邮件发送类型读取数据
		/// </summary>
		/// <param name="et"></param>
		public EmailFormat(EmailTypes et)
		{
			GetEmailTypeNames();

			// The table must be built first. An EmailTypes value with no entry returns null here,
			// so ToString throws.
			dataRow = Provider.GetEmailType(emailTypeNames[et].ToString());
			InitData(dataRow);
		}


		/// <summary>
		/// 读取数据
		/// </summary>
		/// <param name="dr"></param>
		private void InitData(DataRow dr)
		{
			if (dr != null)
			{
				id = Convert.ToInt32(dr["id"]);
				emailType = dr["EmailType"].ToString();
				emailTitle = dr["EmailTitle"].ToString();
				emailTemplate = dr["EmailTemplate"].ToString();
				explainInfo = dr["ExplainInfo"].ToString();
				isSend = Convert.ToBoolean(dr["IsSend"]);
				
			}
			else
			{
				// With no row, the inherited error flag is set and the defaults remain, so ID
				// stays 0 and IsSend stays true.
				haveError = true;				
			}
		}

		/// <summary>
		/// 更新
		/// </summary>
		public bool Update()
		{
			return Provider.EmailFormatUpdate(this);
		}

		/// <summary>
		/// 返回所有邮件类型
		/// </summary>
		/// <returns></returns>
		public DataTable GetAllEmailTypes()
		{
			return Provider.GetAllEmailTypes();
		}


		/// <summary>
		/// 获取邮件类型名称列表
		/// </summary>
		private void GetEmailTypeNames()
		{
			// The table is rebuilt on every call.
			emailTypeNames = new Hashtable();
			emailTypeNames[EmailTypes.GetbackPassword] = "找回会员密码";
			emailTypeNames[EmailTypes.OrderCreate] = "用户订单生成";
			emailTypeNames[EmailTypes.RepeatLeaveword] = "留言回复";
			emailTypeNames[EmailTypes.UserRegister] = "会员注册";
			emailTypeNames[EmailTypes.GetPayment] = "店主收到款通知";
			emailTypeNames[EmailTypes.Consignment] = "店主发货通知";
		}

	}
}
