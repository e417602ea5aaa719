/*
 * Admin page that lists visitor messages in a paged grid, with keyword and state filters, deletion
 * and a link to a reply page. InitDataSource is the single entry for rebinding: a non-empty
 * keyword or a state other than "0" routes to the search, otherwise LoadData loads all messages or
 * restores a filter carried back on the query string. The table lives in Dt, which BindData binds
 * and li_ItemCreated reads to size the custom pager, so Dt must be set before each DataBind. Each
 * event handler changes the page index or the data and then calls InitDataSource again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components.Business;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Controls;
namespace TalleLor.Web.Admin
{
	/// <summary>
	/// AdminLeaveWord 的摘要说明。
	/// </summary>
	public class AdminLeaveWord : CalveLiaAdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.HtmlControls.HtmlInputText Keywords;
		protected System.Web.UI.WebControls.DropDownList State;
		protected System.Web.UI.HtmlControls.HtmlInputButton Search;
		protected System.Web.UI.WebControls.DataGrid li;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			InitDataSource();
		}

		#region 初始化数据源
		/// <summary>
		/// 初始化数据源
		/// </summary>
		private void InitDataSource()
		{
			if(Keywords.Value!=""||State.SelectedValue!="0")//搜索
			{
				LoadSearch();
			}
			else
				LoadData();
		}

		//搜索
		private void LoadSearch()
		{
			Board board=new Board();
			board.State= State.SelectedValue;
			board.Keywords=Keywords.Value;
			// Used both for the search button and whenever a filter is active, so paging and
			// deletion keep working on the filtered set.
			Dt=board.SearchLeaveWord();
			BindData(Dt);			
		}

		//载入留言数据
		private void LoadData()
		{
			Board board=new Board();
			if(!IsPostBack)		//第一次绑定数据
			{
				// On first load, Page, state and key come from the link built in li_ItemDataBound,
				// restoring the grid after a reply. Page is 1-based in the URL, so Page=3 selects
				// index 2. A key without Page or state does not enter this branch.
				if(Request.QueryString["Page"]!=null||Request.QueryString["state"]!=null)//查询
				{
					if(Request.QueryString["Page"]!=null)
						li.CurrentPageIndex=Convert.ToInt32(Request.QueryString["Page"])-1;//绑定数据
					if(Request.QueryString["state"]!=null)
					{
						board.State=Request.QueryString["state"];
						State.SelectedValue=Request.QueryString["state"];
					}
					if(Request.QueryString["key"]!=null)
					{
						board.Keywords=Request.QueryString["key"];
						Keywords.Value=Request.QueryString["key"];
					}
					Dt=board.SearchLeaveWord();
				}
				else
					Dt=board.GetLeaveWords();
			}
			else
				Dt=board.GetLeaveWords();
			BindData(Dt);
		}

		//绑定数据
		private void BindData(DataTable dt)
		{
			li.DataSource=dt;
			// Utils.GetCurrentPage is given the grid and the new table so the page index is
			// settled against that table before binding.
			li.CurrentPageIndex=Utils.GetCurrentPage(li,dt);
			li.DataBind();
		}
		#endregion

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
			IsHaveAuth();
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.li.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.li_ItemCreated);
			this.li.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.li_ItemCommand);
			this.li.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.li_ItemDataBound);
			this.Search.ServerClick+=new EventHandler(Search_ServerClick);
		}
		#endregion

		private void IsHaveAuth()
		{
			CheckAuth(Components.Business.AuthorityName.LeaveWordManage);
		}

		/// <summary>
		/// Table有命令按钮触发的事件
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void li_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(e.CommandName=="Del")
			{
				Board board=new Board(Convert.ToInt32(e.CommandArgument));
				board.Delete();		//删除信息
			}
			// Page_Load bound the grid before this event runs, so it is rebound here to show the
			// result of the deletion.
			InitDataSource();
		}

		/// <summary>
		/// 绑定行数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void li_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item|e.Item.ItemType==ListItemType.AlternatingItem)
			{
				Utils.SetRowColor(e);
				DataRowView dv=(DataRowView)e.Item.DataItem;
				HtmlTableCell cell=new HtmlTableCell();
				TextBox Content=new TextBox();
				HyperLink Reply=new HyperLink();
				LinkButton Del=new LinkButton();

				Content=(TextBox)e.Item.FindControl("Content");
				Content.Text=dv["Content"].ToString();
				
				Reply=(HyperLink)e.Item.FindControl("Reply");
				// IsReply is compared by its string form, so only a value printing as "False"
				// counts as unanswered.
				if(dv["IsReply"].ToString()=="False")
				{
					Content.Attributes.Add("title","未回复");
					Reply.Text="<font color=red>未回复</font>";
				}
				else
				{
					Content.Attributes.Add("title","店主回复："+dv["ReplyContent"].ToString());
					Reply.Text="修改回复";
					Reply.Attributes["title"]="点击查看";
				}
				// Carries the 1-based page, state and keyword, URL-encoded, so LoadData can
				// rebuild the same view when the reply page links back.
				Reply.NavigateUrl="Reply.aspx?leaveid="+dv["leaveid"]+"&Page="+(li.CurrentPageIndex+1)+"&state="+HttpUtility.UrlEncode(State.SelectedValue)+"&key="+HttpUtility.UrlEncode(Keywords.Value);
				Del=(LinkButton)e.Item.FindControl("Del");
				Del.CommandName="Del";
				Del.CommandArgument=dv["LeaveID"].ToString();
			}
		}

		/// <summary>
		/// 绑定分页控件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void li_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item|e.Item.ItemType==ListItemType.AlternatingItem)
			{
				((LinkButton)e.Item.FindControl("Del")).Attributes.Add("onclick","return confirm('您确定要删除这条留言吗？');");
				((LinkButton)e.Item.FindControl("Del")).CausesValidation=false;
			}

			// Items are created during DataBind, after Dt is assigned; a null Dt gives a total of
			// 0. The default pager contents are cleared and replaced by the Pagination control.
			if(e.Item.ItemType==ListItemType.Pager) //绑定分页按钮
			{
				Pagination pg=new Pagination();			//创建控件实例

				int i=0;
				if(Dt!=null)
					i=Dt.DefaultView.Count;
				pg.TotalRecord=i;		//设置总记录数
				pg.CurrentPageIndex=li.CurrentPageIndex+1;	//设置当前页数
				pg.PageSize=li.PageSize;			//设置每页记录数量
				pg.ChangePageClick+=new CommandEventHandler(pg_ChangePageClick);	//点击按钮触发的事件
				pg.SelectedChangePage+=new EventHandler(pg_SelectedChangePage);
				pg.EnableViewState=true;
				e.Item.Cells[0].Controls.Clear();
				e.Item.Cells[0].Controls.Add(pg);
			}
		}

		/// <summary>
		/// 分页按钮触发的方法
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pg_ChangePageClick(object sender, CommandEventArgs e)
		{
			// The command argument is used as the index as it stands, then the data is rebound
			// with the current filter.
			li.CurrentPageIndex=Convert.ToInt32(e.CommandArgument);
			InitDataSource();
		}

		//跳转页数
		private void pg_SelectedChangePage(object sender, System.EventArgs e)
		{
			li.CurrentPageIndex=Convert.ToInt32(((DropDownList)sender).SelectedValue);
			InitDataSource();
		}


		private void Search_ServerClick(object sender, EventArgs e)
		{
			LoadSearch();
		}

	}
}
