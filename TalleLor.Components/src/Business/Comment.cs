using System;
using System.Data;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 商品评论（CYVORIA_Comment）
	/// </summary>
	public class Comment : DbBaseClass
	{
		private int commentID = 0;
		private int goodsID = 0;
		private string nickName = "";
		private string email = "";
		private string content = "";
		private string replyContent = "";
		private DateTime joinDate = DateTime.Now;
		private bool showType = false;
		private bool isReply = false;
		private string keywords = "";
		private string isPass = "";

		/// <summary>
		/// 构造函数
		/// </summary>
		public Comment()
		{
		}

		/// <summary>
		/// 按评论ID实例化
		/// </summary>
		public Comment(int commentID)
		{
			dataRow = Provider.GetComment(commentID);
			if (dataRow != null)
			{
				this.commentID = Convert.ToInt32(dataRow["CommentID"]);
				goodsID = Convert.ToInt32(dataRow["GoodsID"]);
				nickName = dataRow["NickName"].ToString();
				email = dataRow["Email"].ToString();
				content = dataRow["Content"].ToString();
				replyContent = dataRow["ReplyContent"].ToString();
				joinDate = Convert.ToDateTime(dataRow["JoinDate"]);
				showType = Convert.ToBoolean(dataRow["ShowType"]);
				isReply = Convert.ToBoolean(dataRow["IsReply"]);
			}
			else haveError = true;
		}

		/// <summary>
		/// 评论ID
		/// </summary>
		public int CommentID
		{
			get { return commentID; }
		}
		/// <summary>
		/// 商品ID
		/// </summary>
		public int GoodsID
		{
			get { return goodsID; }
		}
		/// <summary>
		/// 昵称
		/// </summary>
		public string NickName
		{
			get { return nickName; }
		}
		/// <summary>
		/// Email
		/// </summary>
		public string Email
		{
			get { return email; }
		}
		/// <summary>
		/// 评论内容
		/// </summary>
		public string Content
		{
			get { return content; }
		}
		/// <summary>
		/// 回复内容
		/// </summary>
		public string ReplyContent
		{
			get { return replyContent; }
			set { replyContent = value; }
		}
		/// <summary>
		/// 评论时间
		/// </summary>
		public DateTime JoinDate
		{
			get { return joinDate; }
		}
		/// <summary>
		/// 是否通过审核（前台显示）
		/// </summary>
		public bool ShowType
		{
			get { return showType; }
			set { showType = value; }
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
		/// 搜索关键词
		/// </summary>
		public string Keywords
		{
			get { return keywords; }
			set { keywords = value ?? ""; }
		}
		/// <summary>
		/// 搜索的审核状态："1" 已通过，"2" 未通过，其它为全部
		/// </summary>
		public string IsPass
		{
			get { return isPass; }
			set { isPass = value; }
		}

		/// <summary>
		/// 更新
		/// </summary>
		public bool Update()
		{
			return Provider.CommentUpdate(this);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public bool Delete()
		{
			return Provider.CommentDelete(commentID);
		}

		/// <summary>
		/// 按 Keywords 与 IsPass 搜索
		/// </summary>
		public DataTable SearchComment()
		{
			return Provider.SearchComment(this);
		}

		/// <summary>
		/// 所有评论及商品名
		/// </summary>
		public DataTable GetCommentAndGoods()
		{
			return Provider.GetCommentAndGoods();
		}
	}
}
