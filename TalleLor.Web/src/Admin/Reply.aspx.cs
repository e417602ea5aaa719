using System;
using System.Web;
using System.Web.UI.WebControls;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// 回复留言（AdminLeaveWord 的回复链接：Reply.aspx?leaveid=&amp;Page=&amp;state=&amp;key=），保存后回到同一页留言列表
	/// </summary>
	public class Reply : CalveLiaAdminPage
	{
		protected Literal Content;
		protected TextBox ReplyContent;
		protected Button Save;
		private Board board;

		protected void Page_Load(object sender, EventArgs e)
		{
			CheckAuth(AuthorityName.LeaveWordManage);
			board = new Board(Convert.ToInt32(Request.QueryString["leaveid"]));
			if (!IsPostBack)
			{
				Content.Text = HttpUtility.HtmlEncode(board.Content);
				ReplyContent.Text = board.ReplyContent;
			}
		}

		protected void Save_Click(object sender, EventArgs e)
		{
			board.ReplyContent = ReplyContent.Text;
			board.IsReply = true;
			board.ReplyDate = DateTime.Now;
			board.Update();
			Response.Redirect("AdminLeaveWord.aspx?Page=" + HttpUtility.UrlEncode(Request.QueryString["Page"]) + "&state=" + HttpUtility.UrlEncode(Request.QueryString["state"]) + "&key=" + HttpUtility.UrlEncode(Request.QueryString["key"]));
		}
	}
}
