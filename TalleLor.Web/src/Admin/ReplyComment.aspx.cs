using System;
using System.Web;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// 回复商品评论：AdminComment 的回复链接 ReplyComment.aspx?id=&amp;Page=&amp;state=&amp;key=，保存后回到评论列表的同一页。
	/// </summary>
	public class ReplyComment : CalveLiaAdminPage
	{
		protected System.Web.UI.WebControls.Literal Content;
		protected System.Web.UI.WebControls.TextBox ReplyContent;
		protected System.Web.UI.WebControls.Button Save;

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				Comment c = new Comment(Utils.GetID(Request.QueryString["id"]));
				Content.Text = HttpUtility.HtmlEncode(c.Content);
				ReplyContent.Text = c.ReplyContent;
			}
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			CheckAuth(AuthorityName.ProductView);
		}

		protected void Save_Click(object sender, EventArgs e)
		{
			Comment c = new Comment(Utils.GetID(Request.QueryString["id"]));
			c.ReplyContent = ReplyContent.Text;
			c.IsReply = true;
			c.Update();
			Response.Redirect("AdminComment.aspx?Page=" + HttpUtility.UrlEncode(Request.QueryString["Page"]) + "&state=" + HttpUtility.UrlEncode(Request.QueryString["state"]) + "&key=" + HttpUtility.UrlEncode(Request.QueryString["key"]));
		}
	}
}
