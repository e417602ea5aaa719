/*
 * Holds one queued outgoing email as an in-memory record and hands its persistence to Provider. An
 * instance is filled either by id, which asks Provider for the row, or straight from a DataRow,
 * and both paths go through InitData. Insert, Update and Delete pass the object or its ID back to
 * Provider. GetMailQueues fetches a batch of pending rows, which callers wrap one by one in new
 * instances.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 包含待发送邮件的相关信息
	/// </summary>
	public class MailQueue : DbBaseClass
	{
		#region private fields
		private int mailID = 0;
		private string fromAddress = String.Empty;
		private string fromName = String.Empty;
		private string toAddress = String.Empty;
		private string toName = String.Empty;
		private string subject = String.Empty;
		private string body = String.Empty;
		private System.Web.Mail.MailFormat bodyFormat = System.Web.Mail.MailFormat.Html;
		/// <summary>
		/// Both times default to the moment of construction until a row or a setter replaces them.
		/// </summary>
		private DateTime joinTime = DateTime.Now;
		private DateTime lastSendTime = DateTime.Now;
		private int sendCount = 0;
		private bool isSuccess = false;
		
		#endregion


		/// <summary>
		/// 缺省构造函数
		/// </summary>
		public MailQueue(){}

		/// <summary>
		/// 构造函数
		/// </summary>
		public MailQueue(int id)
		{
			// The id is stored first, but InitData overwrites it with the row's mailID column
			// whenever Provider returns a row; with no row the given id stays and haveError is
			// set.
			mailID = id;
			InitData(Provider.GetMailQueue(id));
		}

		public MailQueue(DataRow dr)
		{
			InitData(dr);
		}

		/// <summary>
		/// 初始化
		/// </summary>
		private void InitData(DataRow dr)
		{
			// A null row leaves every field at its default and only sets the inherited haveError
			// flag, so callers must check it rather than expect an exception.
			if (dr != null)
			{
				mailID = Convert.ToInt32 (dr["mailID"]);
				fromAddress = dr["fromAddress"].ToString();
				fromName = dr["fromName"].ToString();
				toAddress = dr["toAddress"].ToString ();
				toName = dr["toName"].ToString();
				subject = dr["subject"].ToString();
				body = dr["body"].ToString();
				// The stored text column is mapped to the enum by GetMailFormat, and
				// GetBodyFormatStr maps it back.
				bodyFormat = GetMailFormat (dr["bodyFormat"]);
				joinTime = Convert.ToDateTime (dr["joinTime"]);
				lastSendTime = Convert.ToDateTime (dr["lastSendTime"]);
				sendCount = Convert.ToInt32(dr["sendCount"]);
				isSuccess = Convert.ToBoolean(dr["isSuccess"]);
			}
			else haveError = true;
		}

		private System.Web.Mail.MailFormat GetMailFormat (object o)
		{
			// The test ignores case and surrounding spaces, so " HTML " gives Html, while "text",
			// an empty string or any other value falls to Text.
			return o.ToString().ToLower().Trim() == "html" ? System.Web.Mail.MailFormat.Html : System.Web.Mail.MailFormat.Text;
		}

		/// <summary>
		/// 返回邮件格式的字符串(文本或html)
		/// </summary>
		public string GetBodyFormatStr ()
		{
			// Produces exactly the two strings that GetMailFormat reads back, so a format written
			// this way survives a round trip through the database.
			return BodyFormat == System.Web.Mail.MailFormat.Html ? "html" : "text";
		}

		/// <summary>
		/// 修改当前对象
		/// </summary>
		public void Update()
		{
			Provider.MailQueueUpdate (this);
		}


		/// <summary>
		/// 插入当前对象
		/// </summary>
		public void Insert()
		{
			Provider.MailQueueInsert (this);
		}

		/// <summary>
		/// 删除当前对象
		/// </summary>
		public void Delete()
		{
			Provider.MailQueueDelete (ID);
		}

		/// <summary>
		/// 获取待发送的邮件
		/// </summary>
		public DataTable GetMailQueues (int count)
		{
			// Uses no instance state, so it can be called on a blank instance, as the queue sender
			// in Mail does.
			return Provider.GetMailQueues (count);
		}


		#region public properties

		public int ID
		{
			get {return mailID;}
			set {mailID = value;}
		}

		public string FromAddress
		{
			get {return fromAddress;}
			set {fromAddress =value;}
		}

		public string FromName
		{
			get {return fromName;}
			set {fromName =value;}
		}

		public string ToAddress
		{
			get {return toAddress;}
			set {toAddress =value;}
		}

		public string Subject
		{
			get {return subject;}
			set {subject = value;}
		}

		public string Body
		{
			get {return body;}
			set {body = value;}
		}

		public string ToName
		{
			get {return toName;}
			set {toName = value;}
		}

		public System.Web.Mail.MailFormat BodyFormat
		{
			get {return bodyFormat;}
			set {bodyFormat = value;}
		}

		public DateTime JoinTime
		{
			get {return joinTime;}
			set {joinTime = value;}
		}

		public DateTime LastSendTime
		{
			get {return lastSendTime;}
			set {lastSendTime = value;}
		}

		public int SendCount
		{
			get {return sendCount;}
			set {sendCount = value;}
		}

		public bool IsSuccess
		{
			get {return isSuccess;}
			set {isSuccess = value;}
		}
		#endregion
	}
}
