/*
 * Lists the articles of one news category as a skinnable control. The category comes from the
 * ClassID property or, when that is zero, from the article class linked to the goods category in
 * the gcid query value. On the first load, LoadData binds the category name link and the first
 * page of articles to the Repeater. The ItemDataBound handler wired in InitializeComponent then
 * fills each row's title link and, optionally, its date.
 */
using System;
using System.Data;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;
using TalleLor.Controls;
using System.Web.UI.WebControls;

namespace TalleLor.Web.Skin
{
	public partial class ArticleList: CalveLiaControl
	{
		#region 定义默认值
		/// <summary>
		/// Zero means no category was set in markup, so Page_Load then tries the gcid query value.
		/// </summary>
		private int classID = 0;
		private int cellCount=1;
		private int titleLength=20;
		private int listCount=10;
		private bool showDate=false;
		private bool isBlank=true;
		#region Web 设置
		protected System.Web.UI.WebControls.HyperLink ArticleTitle;
		protected System.Web.UI.WebControls.Literal JoinDate;
		protected System.Web.UI.WebControls.HyperLink ArticleClassName;
		protected System.Web.UI.WebControls.HyperLink ArticleClassLink;
		protected Repeater ArticleDataList;
        private int goodsClassID = 0;
		#endregion
		#endregion

		#region 属性
		/// <summary>
        /// 设置或获取新闻类别ID
		/// </summary>
		public int ClassID
		{
			get{return classID;}
			set{classID = value;}
		}

		/// <summary>
		/// 设置或获取单元格数量
		/// </summary>
		public int CellCount
		{
			get{return cellCount;}
			set{cellCount = value;}
		}

		/// <summary>
		/// 设置或获取标题字符串长度
		/// </summary>
		public int TitleLength
		{
			get{return titleLength;}
			set{titleLength = value;}
		}

		/// <summary>
		/// 设置或获取显示数量
		/// </summary>
		public int ListCount
		{
			get{return listCount;}
			set{listCount = value;}
		}

		/// <summary>
		/// 是否显示时间
		/// </summary>
		public bool ShowDate
		{
			get{return showDate;}
			set{showDate = value;}
		}

		/// <summary>
		/// 设置或获取是否在新窗口打开
		/// </summary>
		public bool IsBlank
		{
			get{return isBlank;}
			set{isBlank=value;}
		}
		#endregion

		#region Load
		protected void Page_Load(object sender, EventArgs e)
		{
			//获得文章类别在动态页面可以实现
			if (classID == 0)
			{
				// A missing gcid gives 0 and classID stays 0. A non-numeric gcid makes
				// Convert.ToInt32 throw FormatException.
				goodsClassID = Request.QueryString["gcid"] != null ? Convert.ToInt32(Request.QueryString["gcid"]) : 0;
				if (goodsClassID != 0)
				{
					TalleLor.Components.Business.Category category = new TalleLor.Components.Business.Category(goodsClassID);
					classID = category.ArticleClassID;
				}			
			}
			if(!IsPostBack)
			{
				LoadData();
			}
		}

		/// <summary>
		/// 加载新闻列表
		/// </summary>
		private void LoadData()
		{
			TalleLor.Components.Business.NewsCategory nc = new TalleLor.Components.Business.NewsCategory(classID);
            BinderHyperLink(ArticleClassName, nc.Name, "../../" + UrlLink.GetArticleClassLink(nc.ID.ToString(), "1"), isBlank);
            BinderHyperLink(ArticleClassLink, "../../" + UrlLink.GetArticleClassLink(nc.ID.ToString(), "1"), null, isBlank, null);
			//首先取最新新闻列表
			TalleLor.Components.Business.News n=new TalleLor.Components.Business.News();
			// Asks for page 1 with listCount rows per page, so the defaults give at most 10 rows.
			PageDataSource pds = n.GetArticle(null,classID,listCount,1);			
			// A null result is replaced by an empty DataTable so that the Repeater binds zero
			// rows.
			if(pds.DataSource==null)pds.DataSource = new DataTable();
			ArticleDataList.DataSource = pds.DataSource;
			ArticleDataList.DataBind();
		}
		#endregion
		
		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}		
		private void InitializeComponent()
		{
			//对repeater进行捆绑
			ArticleDataList.ItemDataBound +=new RepeaterItemEventHandler(ArticleDataList_ItemDataBound);
		}
		#endregion
		
		#region 内部事件处理
		private void ArticleDataList_ItemDataBound(object sender,RepeaterItemEventArgs e)
		{
			ListItemType lit = e.Item.ItemType;
            // Header and footer items carry no data, so only Item and AlternatingItem rows are
            // cast to DataRowView.
            if (lit == ListItemType.Item || lit == ListItemType.AlternatingItem)
            {
                DataRowView drv = (DataRowView)e.Item.DataItem;
                // The title is passed through Utils.Left with titleLength before it becomes the
                // link text, and the link points at that ArticleID's page.
                BinderHyperLink((HyperLink)e.Item.FindControl("ArticleTitle"), Utils.Left(drv["Title"].ToString(), titleLength), "../../" + UrlLink.GetArticleLink(drv["ArticleID"].ToString()), isBlank);
                if (showDate)
                {
                    // JoinDate is parsed and shown as a short date in the current culture's format
                    // only when ShowDate is true; otherwise the Literal keeps its markup content.
                    BinderLiteral((Literal)e.Item.FindControl("JoinDate"), Convert.ToDateTime(drv["JoinDate"].ToString()).ToShortDateString());
                }
            }
		}
		#endregion
	}
}
