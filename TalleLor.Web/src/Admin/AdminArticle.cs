/*
 * Admin list of news articles with search, category filter, paging and per-row actions. Each
 * request reads ClassID and key from the query string, binds the category list, and loads one page
 * of articles through News.GetArticle. Searching and changing the category reload the page by URL
 * instead of posting back. Row commands toggle the top flag, delete or reorder an article, then
 * rebind. The pager's links keep classID and key.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Controls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;
using TalleLor.Components.Utility;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// AdminArticle 的摘要说明。
	/// </summary>
	public class AdminArticle : CalveLiaAdminPage
	{                            
		private NewsCategory	arc;
		private PageDataSource  pds;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.Button Search;
		protected System.Web.UI.WebControls.DropDownList ArticleClass;
		protected System.Web.UI.WebControls.DataGrid ArticleList;
	
		private int classID=0;
		private string key="";
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Permission is checked in Page_Load here, before any data is loaded.
			base.CheckAuth(AuthorityName.ManageArticle) ;

			// 在此处放置用户代码以初始化窗体
			this.classID=(int)TalleLor.Components.Utils.GetID(Request.QueryString["ClassID"]);
			this.key=Request.QueryString["key"]; 
			// A missing key becomes empty text so it can go into URLs and the search box.
			if (key==null) key="";

			
			LoadArticleClass();
			LoadData();

			// Builds a GET URL from the current classID and the box text. Returning false cancels
			// the button's postback.
			Search.Attributes["onclick"]="location = 'AdminArticle.aspx?classID="+classID+"&key=' + document.getElementById('"+Title.ClientID+"').value;return false;";
			ArticleClass.Attributes["onchange"]="location = 'AdminArticle.aspx?classID=' + this.value + '&key=' + document.getElementById('"+ Title.ClientID +"').value";
		}

		
		private void LoadArticleClass()
		{
			arc=new NewsCategory();
			arc.BinderDropDownList(ArticleClass,arc.GetArticleClassForCompositor(),this.classID,true);
		}
		
		private int PageSize
		{
			get { return 20;}
		}

		/// <summary>
		/// Read both when fetching data and when building the pager, so both use the same page.
		/// </summary>
		private int CurrentPage   
		{
			get { return TalleLor.Components.Utils.GetPageIndex(); }
		}


		
		private void LoadData()
		{
			// Refills the box so the search term stays visible. The query key is then read back
			// from the box, trimmed.
			Title.Text=this.key;

			News a=new News();
			string key = this.Title.Text.Trim();
			// pds is kept in a field because ItemDataBound and the pager in ItemCreated read its
			// CurrentPage and RecordCount.
			this.pds=a.GetArticle(key,this.classID,this.PageSize,this.CurrentPage);    

			ArticleList.PageSize=this.pds.PageSize;
			ArticleList.DataSource=this.pds.DataSource;
			ArticleList.DataKeyField="ArticleID";
			ArticleList.DataBind();
		}



		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ArticleList.ItemCreated += new DataGridItemEventHandler(ArticleList_ItemCreated);
			this.ArticleList.ItemCommand += new DataGridCommandEventHandler(ArticleList_ItemCommand);
			this.ArticleList.ItemDataBound += new DataGridItemEventHandler(ArticleList_ItemDataBound);
		}
		#endregion

		private void ArticleList_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// Header, footer and pager rows have no data item and are skipped.
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				
				TalleLor.Components.Utils.SetRowColor(e);

				((LinkButton)e.Item.Cells[e.Item.Cells.Count - 1].FindControl("Del")).Attributes.Add("onclick","return confirm('确定要删除吗？')");
				e.Item.Cells[0].Attributes.Add("style","padding-left:10px");
				Drv = (System.Data.DataRowView)e.Item.DataItem;
				// The title is HTML-encoded, and the link is relative to the folder above the
				// admin pages.
				e.Item.Cells[0].Text="<a href='../" + UrlLink.GetArticleLink(Drv["ArticleID"].ToString()) + "' target='_blank'>"+ HttpUtility.HtmlEncode(Drv["title"].ToString()) + "</a>" ;
				LinkButton tmp=(LinkButton)e.Item.Cells[1].Controls[0];
				// The IsTop button text is replaced by ImgState's output for the current flag.
				tmp.Text=TalleLor.Components.Utils.ImgState(Convert.ToBoolean(Drv["IsTop"]));
				HyperLink Edit=(HyperLink)e.Item.Cells[e.Item.Cells.Count - 1].FindControl("Edit");
				// The edit link carries category, page and search title so the edit page can
				// return to the same view.
				Edit.NavigateUrl="AddArticle.aspx?id="+Drv["ArticleID"].ToString()+"&ParentID="+Drv["ParentID"].ToString()+"&ClassID="+this.ArticleClass.SelectedValue+"&page="+pds.CurrentPage+"&title="+this.Title.Text;
			}
		}

		private void ArticleList_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// Page_Load has already rebound the grid on this request, so DataKeys holds the
				// current ArticleIDs by row index.
				News news=new News(Convert.ToInt32(ArticleList.DataKeys[e.Item.ItemIndex]));
				switch(e.CommandName)
				{
					case "IsTop":
						news.IsTop=!news.IsTop;
						news.Update();
						break;
					case "Del":
						news.Delete();
						break;
					case "Up":
					case "Down":
						// "Up" or "Down" is passed as CompositorType before Compositor reorders
						// the article.
						news.CompositorType=e.CommandName;
						news.Compositor();
						break;
				}
				// Rebinds so the change shows at once.
				LoadData();
			}
		}

		private void ArticleList_ItemCreated(object sender, DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Pager)
			{
				TalleLor.Controls.Pagination page=new TalleLor.Controls.Pagination();
				page.PagingTemplate="AdminArticle.aspx?Page=$Page$&classID="+this.classID+"&key="+this.key;
				page.ButtonType=TalleLor.Controls.ButtonType.NumericButton;
				// pds is null when the grid rebuilds items from view state before LoadData runs.
				// The total is only set once data is loaded.
				if (pds != null) page.TotalRecord=pds.RecordCount;
				page.CurrentPageIndex = this.CurrentPage;
				page.PageSize = this.PageSize;
				page.PageNumber = 7;
				page.EnableViewState=false;
				// The built-in pager content is removed and replaced by the Pagination control.
				e.Item.Cells[0].Controls.Clear();
				e.Item.Cells[0].Controls.Add(page);
			}
		}
	}
}
