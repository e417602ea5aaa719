using System;
using System.Data;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 站内短信息（CYVORIA_SiteMessage）。用户ID为 -1 表示管理员。
	/// </summary>
	public class SiteMessage : DbBaseClass
	{
		private int id = 0;
		private int parentID = 0;
		private int senderUserID = 0;
		private int recipientUserID = 0;
		private string subject = "";
		private string content = "";
		private DateTime joinTime = DateTime.Now;
		private bool isRead = false;
		private bool isReply = false;
		private bool isSenderDelete = false;
		private bool isRecipientDelete = false;

		/// <summary>
		/// 构造函数
		/// </summary>
		public SiteMessage()
		{
		}

		/// <summary>
		/// 按消息ID实例化
		/// </summary>
		public SiteMessage(int messageID)
		{
			InitData(Provider.GetSiteMessage(messageID));
		}

		/// <summary>
		/// 由列表中的一行实例化
		/// </summary>
		public SiteMessage(DataRowView drv)
		{
			InitData(drv == null ? null : drv.Row);
		}

		private void InitData(DataRow dr)
		{
			if (dr != null)
			{
				id = Convert.ToInt32(dr["MessageID"]);
				parentID = Convert.ToInt32(dr["ParentID"]);
				senderUserID = Convert.ToInt32(dr["SenderUserID"]);
				recipientUserID = Convert.ToInt32(dr["RecipientUserID"]);
				subject = dr["Subject"].ToString();
				content = dr["Content"].ToString();
				joinTime = Convert.ToDateTime(dr["JoinTime"]);
				isRead = Convert.ToBoolean(dr["IsRead"]);
				isReply = Convert.ToBoolean(dr["IsReply"]);
				isSenderDelete = Convert.ToBoolean(dr["IsSenderDelete"]);
				isRecipientDelete = Convert.ToBoolean(dr["IsRecipientDelete"]);
			}
			else haveError = true;
		}

		#region 属性
		/// <summary>
		/// 消息ID
		/// </summary>
		public int ID
		{
			get { return id; }
		}
		/// <summary>
		/// 所回复的消息ID，0 为新消息
		/// </summary>
		public int ParentID
		{
			get { return parentID; }
			set { parentID = value; }
		}
		/// <summary>
		/// 发送者ID
		/// </summary>
		public int SenderUserID
		{
			get { return senderUserID; }
			set { senderUserID = value; }
		}
		/// <summary>
		/// 接收者ID
		/// </summary>
		public int RecipientUserID
		{
			get { return recipientUserID; }
			set { recipientUserID = value; }
		}
		/// <summary>
		/// 主题
		/// </summary>
		public string Subject
		{
			get { return subject; }
			set { subject = value; }
		}
		/// <summary>
		/// 内容
		/// </summary>
		public string Content
		{
			get { return content; }
			set { content = value; }
		}
		/// <summary>
		/// 发送时间
		/// </summary>
		public DateTime JoinTime
		{
			get { return joinTime; }
		}
		/// <summary>
		/// 是否已读
		/// </summary>
		public bool IsRead
		{
			get { return isRead; }
			set { isRead = value; }
		}
		/// <summary>
		/// 是否已回复
		/// </summary>
		public bool IsReply
		{
			get { return isReply; }
			set { isReply = value; }
		}
		/// <summary>
		/// 发送者是否已删除
		/// </summary>
		public bool IsSenderDelete
		{
			get { return isSenderDelete; }
		}
		/// <summary>
		/// 接收者是否已删除
		/// </summary>
		public bool IsRecipientDelete
		{
			get { return isRecipientDelete; }
		}
		#endregion

		#region 方法
		/// <summary>
		/// 发送
		/// </summary>
		public bool Insert()
		{
			return Provider.SiteMessageInsert(this);
		}

		/// <summary>
		/// 保存状态
		/// </summary>
		public bool Update()
		{
			return Provider.SiteMessageUpdate(this);
		}

		/// <summary>
		/// 发送者删除；双方都删除后从库中删去
		/// </summary>
		public bool SenderDelete()
		{
			isSenderDelete = true;
			if (isRecipientDelete) return Provider.SiteMessageDelete(id);
			return Update();
		}

		/// <summary>
		/// 接收者删除；双方都删除后从库中删去
		/// </summary>
		public bool RecipientDelete()
		{
			isRecipientDelete = true;
			if (isSenderDelete) return Provider.SiteMessageDelete(id);
			return Update();
		}

		/// <summary>
		/// 用户未读的消息数
		/// </summary>
		public int GetUserNewMessageCount(int uID)
		{
			return Provider.GetUserNewMessage(uID);
		}

		/// <summary>
		/// 用户收到的消息
		/// </summary>
		public DataTable GetUserRecivedSiteMessage(int uID)
		{
			return Provider.GetUserRecivedSiteMessage(uID, false, false);
		}

		/// <summary>
		/// 用户发出的消息
		/// </summary>
		public DataTable GetUserSendedSiteMessage(int uID)
		{
			return Provider.GetUserSendedSiteMessage(uID);
		}
		#endregion
	}
}
