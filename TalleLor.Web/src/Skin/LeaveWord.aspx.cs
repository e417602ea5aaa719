/*
 * Runs the guestbook page, which lists messages with paging and takes new ones through a form.
 * Page_Load sets the title from the site name, registers a submit script on the first request, and
 * calls InitData on every request. InitData picks the messages, binds them through Pagination, and
 * prefills the name and e-mail fields. Submit_Click stores a new message with the time and client
 * address, then redirects back with the entered e-mail in the "e" query value, which makes
 * InitData load messages through GetTempLeaveWord instead of the general list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Utility;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// 用户留言板
	/// </summary>
	public class LeaveWord : CalveLiaControlFullPage
	{
		//==============Html服务器控件定义======================
		protected System.Web.UI.WebControls.Literal HeaderTitle;
		protected System.Web.UI.WebControls.Literal HeaderBulletinDate;
		protected System.Web.UI.WebControls.Literal HeaderKeyWords;
		protected System.Web.UI.WebControls.Literal HeaderDescription;
		//========================================================
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		//========================================================
		protected MainHeader MainHeader;
		//========================================================	
		protected System.Web.UI.WebControls.Panel LeaveWordContent;
		protected System.Web.UI.WebControls.Repeater LeaveWordList;
		protected System.Web.UI.WebControls.Panel InexistenceLeaveWord;
		protected System.Web.UI.WebControls.Literal NoLeaveWord;
		protected System.Web.UI.WebControls.Panel Paging;
		/// <summary>
		/// InitData converts the text of these literals with Convert.ToInt32, so they must hold
		/// whole numbers or a FormatException follows.
		/// </summary>
		protected System.Web.UI.WebControls.Literal PageSize;
		protected System.Web.UI.WebControls.Literal PageNumber;
		protected System.Web.UI.WebControls.TextBox Name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RName;
		protected System.Web.UI.WebControls.TextBox Email;
		protected System.Web.UI.WebControls.RegularExpressionValidator ReEmail;
		protected System.Web.UI.WebControls.TextBox Content;
		protected System.Web.UI.WebControls.RequiredFieldValidator RContent;
		protected System.Web.UI.WebControls.Button Submit;
		//========================================================
		protected MainFooter MainFooter;
		//========================================================
		protected System.Web.UI.WebControls.RequiredFieldValidator REmail;
		//========================================================

		/// <summary>
		/// 页面初始化设置
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			Page.SmartNavigation = false;
			BinderTitle(TalleLor.Components.Business.Config.Current.BasicInfo[TalleLor.Components.Business.Configs.BasicConfigNames.SiteName].ToString() + Language.LeaveWord_PageTitle);
			// The script is registered only when the request is not a postback.
			if(!IsPostBack)
			{
				FormSubmit();
			}
			InitData();
		}

		/// <summary>
		/// 表单提交后，防重复js代码
		/// </summary>
		private void FormSubmit()
		{
			//防止表单重复提交的error限制了JS代码不能注释过长
			System.Text.StringBuilder script = new System.Text.StringBuilder();
			// The script assigns a function to the form's onSubmit that disables the Submit
			// button; it is registered under the key "Setfirstfocus".
			script.Append("<script language=javascript>");
			script.Append(form1.ClientID + ".onSubmit = function(){");
			script.Append("document.getElementById(\"" + Submit.ClientID + "\").disabled = true;}");
			script.Append("</script>");
			String _script = script.ToString();
			Page.RegisterStartupScript("Setfirstfocus",_script);
		}

		/// <summary>
		/// 初始化数据
		/// </summary>
		private void InitData()
		{			
			TalleLor.Components.Business.Board board = new TalleLor.Components.Business.Board();
			// A non-empty "e" value selects GetTempLeaveWord for that value. Otherwise the general
			// list is loaded, and a null or empty result shows the empty-list panel.
			if(Request.QueryString["e"] != null && Request.QueryString["e"] != "")
			{
				dt = board.GetTempLeaveWord(Request.QueryString["e"]);
			}
			else
			{
				dt = board.GetIndexLeaveWord();
				if(dt == null || dt.Rows.Count == 0)
				{
					InexistenceLeaveWord.Visible = true;
					NoLeaveWord.Text = Language.LeaveWord_List_Empty;
				}
			}
			
			// Paging is set up only when a table came back. The pager goes to the front of the
			// Paging panel, and page links use "$Page$" as the placeholder.
			if(dt != null)
			{
				Paging.Controls.AddAt(0,Components.Utility.Pagination.Paging());
				Components.Utility.Pagination page = new Components.Utility.Pagination();
				page.PageSize = Convert.ToInt32(PageSize.Text);
				page.PageNumber = Convert.ToInt32(PageNumber.Text);
				page.RepeaterDataBind(LeaveWordList,dt.DefaultView,Paging,UrlLink.GetLeaveWord("$Page$"));
			}
			
			//如果用户已经注册登陆
			if(Components.Utility.Cookie.GetCookie("UserInfo") != null)
			{
				TalleLor.Components.Business.User user = new TalleLor.Components.Business.User();
				TalleLor.Components.Business.UserDetail userinfo = new TalleLor.Components.Business.UserDetail(user.Cookie[1]);
				Name.Text = userinfo.UserName;
				Email.Text = user.Cookie[2];
			}
			else
			{
				Name.Text = Language.LeaveWord_DefaultAuthor;
			}
		}


		#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private void InitializeComponent()
		{
			LeaveWordList.ItemDataBound += new RepeaterItemEventHandler(LeaveWordList_ItemDataBound);
			Submit.Click += new EventHandler(Submit_Click);
		}
		#endregion

		/// <summary>
		/// 数据绑定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LeaveWordList_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				drv = (DataRowView)e.Item.DataItem;
				Literal LeaveName = (Literal)e.Item.FindControl("LeaveName");
				BinderLiteral(LeaveName,drv["NickName"].ToString());
				
				Literal LeaveDate = (Literal)e.Item.FindControl("LeaveDate");
				BinderLiteral(LeaveDate,Convert.ToDateTime(drv["LeaveDate"]).ToShortDateString());

				Literal LeaveContent = (Literal)e.Item.FindControl("LeaveContent");
				BinderLiteral(LeaveContent,drv["Content"].ToString());

				// ReplyName is filled only for replied messages, but ReplyContent is bound for
				// every row.
				if(Convert.ToBoolean(drv["IsReply"]))
				{
					Literal ReplyName = (Literal)e.Item.FindControl("ReplyName");
					BinderLiteral(ReplyName,Language.LeaveWord_ReplyName);
				}
				Literal ReplyContent = (Literal)e.Item.FindControl("ReplyContent");
				BinderLiteral(ReplyContent,drv["ReplyContent"].ToString());				
			}
		}

		/// <summary>
		/// 留言提交
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Submit_Click(object sender, EventArgs e)
		{
			TalleLor.Components.Business.Board board = new TalleLor.Components.Business.Board();
			// The message is stamped with the server's current local time and the client address
			// from the request before Insert.
			board.LeaveDate	= DateTime.Now;
			board.IP		= Request.UserHostAddress;
			board.NickName	= Name.Text;
			board.Email		= Email.Text;
			board.Content	= Content.Text;
			board.Insert();
			MessageBox.ShowAndRedirect(Page,Language.LeaveWord_Success,"LeaveWord.aspx?e=" + Email.Text);
		}
}
}
