using System;
using System.Web;
using System.Web.UI.WebControls;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// 添加、修改文章（AdminArticle 的修改链接：AddArticle.aspx?id=&amp;ParentID=&amp;ClassID=&amp;page=&amp;title=），保存后回到同一页文章列表
	/// </summary>
	public class AddArticle : CalveLiaAdminPage
	{
		protected TextBox Title;
		protected DropDownList ParentID;
		protected TextBox KeyWord;
		protected TextBox Description;
		protected TalleLor.Controls.HtmlEditor Content;
		protected CheckBox IsTop;
		protected Button Save;
		private News news;

		protected void Page_Load(object sender, EventArgs e)
		{
			CheckAuth(AuthorityName.ManageArticle);
			news = new News(TalleLor.Components.Utils.GetID());
			if (!IsPostBack)
			{
				NewsCategory arc = new NewsCategory();
				arc.BinderDropDownList(ParentID, arc.GetArticleClassForCompositor(), news.ID == 0 ? TalleLor.Components.Utils.GetID(Request.QueryString["ClassID"]) : news.ParentID, true);
				Title.Text = news.Title;
				KeyWord.Text = news.Keyword;
				Description.Text = news.Description;
				Content.Text = news.Content;
				IsTop.Checked = news.IsTop;
			}
		}

		protected void Save_Click(object sender, EventArgs e)
		{
			news.ParentID = Convert.ToInt32(ParentID.SelectedValue);
			news.Title = Title.Text;
			news.Keyword = KeyWord.Text;
			news.Description = Description.Text;
			news.Content = Content.Text;
			news.IsTop = IsTop.Checked;
			if (news.ID == 0)
			{
				news.JoinDate = DateTime.Now;
				news.Insert();
			}
			else
			{
				news.Update();
			}
			Response.Redirect("AdminArticle.aspx?classID=" + HttpUtility.UrlEncode(Request.QueryString["ClassID"]) + "&page=" + HttpUtility.UrlEncode(Request.QueryString["page"]) + "&key=" + HttpUtility.UrlEncode(Request.QueryString["title"]));
		}
	}
}
