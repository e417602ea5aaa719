/*
 * Lists the articles of one class as a paged, multi-column table. Page_Load takes the class from
 * the "acid" query value, replacing any ClassID set in markup. On the first request, LoadData
 * fetches one page from News.GetArticle and hands it to Pagination, which binds the repeater and
 * fills PageInfo. During binding, ArticleDataList_ItemDataBound counts rows so it can close table
 * rows and pad the last one.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	/// <summary>
	///文章列表控件.
	/// </summary>
	public class ArticleCenterList : TalleLor.Components.WebBase.CalveLiaControl
	{
		#region Web 窗体设计器生成的代码
		protected ArticleNavigation ArticleNavigation;
		protected System.Web.UI.WebControls.Repeater ArticleDataList;
		protected System.Web.UI.WebControls.Panel PageInfo;
		protected System.Web.UI.WebControls.HyperLink ArticleTitleRss;
		protected System.Web.UI.WebControls.HyperLink ArticleTitle;
		protected System.Web.UI.WebControls.Literal JoinDate;
		protected System.Web.UI.WebControls.Literal NoDataList;
		#endregion

		private int		classID			= 0;
		/// <summary>
		/// Column count; both CellCount and ListCount read and write this field. It must not be
		/// zero, since the row break computes currentRecord % cellCount.
		/// </summary>
		private	int		cellCount		= 1;
		private int		titleLength		= 50;
		private int		pageSize		= 10;
		private int		pageNumber		= 5;
		private bool	showDate		= false;
		private bool	isBlank			= true;
		private string	showClass		= "";
		/// <summary>
		/// recordCount comes from the page data source and currentRecord counts bound items, so the
		/// two become equal on the last item.
		/// </summary>
		private int		recordCount		= 0;
		private int		currentRecord	= 0;
		
		#region 属性
		/// <summary>
		/// 列表标识（默认为显示全部列表）
		/// </summary>
		public int ClassID
		{
			set{classID = value;}
			get{return classID;}
		}
		
		/// <summary>
		/// 显示列数
		/// </summary>
		public int CellCount
		{
			set{cellCount = value;}
			get{return cellCount;}
		}
		
		/// <summary>
		/// 标题长度
		/// </summary>
		public int TitleLength
		{
			set{titleLength = value;}
			get{return titleLength;}
		}
		
		/// <summary>
		/// 列表显示数量
		/// </summary>
		public int ListCount
		{
			set{cellCount = value;}
			get{return cellCount;}
		}
		
		/// <summary>
		/// 是否显示时间
		/// </summary>
		public bool ShowDate
		{
			set{showDate = value;}
			get{return showDate;}
		}

		/// <summary>
		/// 是否另开窗口
		/// </summary>
		public bool IsBlank
		{
			set{isBlank = value;}
			get{return isBlank;}
		}
		
		/// <summary>
		/// 设置分页时，每页显示记录数
		/// </summary>
		public int PageSize
		{
			set{pageSize = value;}
			get{return pageSize;}
		}

		/// <summary>
		/// 分页时显示的页码数量
		/// </summary>
		public int PageNumber
		{
			set{pageNumber = value;}
			get{return pageNumber;}
		}
				
		/// <summary>
		/// 样式名称
		/// </summary>
		public string ShowClass
		{
			set{showClass = value;}
			get{return showClass;}
		}
		#endregion
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//寻找当前子栏目
			classID = Utils.GetID(Request.QueryString["acid"]);
			if(!IsPostBack)
			{
				LoadData();
			}
		}

		/// <summary>
		/// 当前页
		/// </summary>
		private int CurrentPage
		{
			// Read again from Utils.GetPageIndex on every access.
			get{return Utils.GetPageIndex();}
		}

		/// <summary>
		/// 导入数据
		/// </summary>
		private void LoadData()
		{
			TalleLor.Components.Business.News news = new TalleLor.Components.Business.News();
			TalleLor.Components.Utility.PageDataSource pds = 
				news.GetArticle(null,classID,PageSize,CurrentPage);

			recordCount = pds.RecordCount;
			
			LoadPageInfo(pds);
		}

		/// <summary>
		/// 载入分页数据
		/// </summary>
		/// <param name="pds"></param>
		private void LoadPageInfo(TalleLor.Components.Utility.PageDataSource pds)
		{
			// The pager control is inserted at position 0, ahead of anything already in PageInfo.
			// Page links are built from the class link with "$Page$" as the page placeholder.
			PageInfo.Controls.AddAt(0,Components.Utility.Pagination.Paging());
			Components.Utility.Pagination page = new Components.Utility.Pagination();
			page.PageSize = pds.PageSize;
			page.PageNumber = PageNumber;
			page.RepeaterDataBind(ArticleDataList,pds,PageInfo,UrlLink.GetArticleClassLink(classID.ToString(),"$Page$"));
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
			ArticleDataList.ItemDataBound += new RepeaterItemEventHandler(ArticleDataList_ItemDataBound);
		}
		#endregion

		/// <summary>
		/// 数据绑定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ArticleDataList_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// Example with cellCount 3 and 7 records: "</tr><tr>" follows records 3 and 6, and
				// after record 7 three empty cells carrying the ShowClass style are appended.
				currentRecord++;
				DataRowView drv = (DataRowView)e.Item.DataItem;

				// The title is cut with Utils.Left to titleLength and links to the article page,
				// opening in a new window when isBlank is set.
				BinderHyperLink((HyperLink)e.Item.FindControl("ArticleTitle"),Utils.Left(drv["Title"].ToString(),titleLength),"../../" + UrlLink.GetArticleLink(drv["ArticleID"].ToString()),isBlank);
				if(showDate)
				{
					// The date is parsed from its string form and shown in the short date format
					// of the current culture.
					BinderLiteral((Literal)e.Item.FindControl("JoinDate"),Convert.ToDateTime(drv["JoinDate"].ToString()).ToShortDateString());
				}
				
				if( currentRecord % cellCount == 0)
				{
					e.Item.Controls.Add( new LiteralControl("</tr><tr>") );
				}

				if(recordCount == currentRecord)
				{
					for(int i=0;i<cellCount;i++)
					{
						e.Item.Controls.Add( new LiteralControl("<td class='"+ showClass + "'></td>"));
					}
				}
			}			
		}
	}
}
