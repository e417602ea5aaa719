/*
 * Lists top-level article classes, each with a title link, an RSS link and a nested
 * ArticleChildClass control built per row. The PartialCaching attribute keeps the rendered output
 * for 300 seconds, shared, without varying by query values, so none of this code runs while the
 * output is cached. Page_Load also writes the name of the "acid" class into a HeaderTitle literal
 * found on the parent control.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// 文章分类列表控件.
	/// </summary>
	[PartialCaching(300, null, null, null, true)]//涉及数据：文章栏目
	public class ArticleClassList : CalveLiaControl
	{
		protected System.Web.UI.WebControls.HyperLink ArticleClassTitle;
		protected System.Web.UI.WebControls.HyperLink ArticleClassRss;
		protected System.Web.UI.WebControls.Panel ArticleChildClass;
		protected System.Web.UI.WebControls.Literal HeaderTitle;
		protected System.Web.UI.WebControls.Literal HeaderTitleRss;
		protected System.Web.UI.WebControls.Literal HeaderBulletinDate;
		protected System.Web.UI.WebControls.Repeater ArticleDataList;

		/// <summary>
		/// These settings are not used here directly; DataBound copies them to each child control.
		/// </summary>
		private int		listCount		= 1;
		private int		titleLength		= 10;
		private bool	isBlank			= false;
		private string	showClass		="";
		private bool	isDiv			= false;
		
		#region 属性
		/// <summary>
		/// 列表显示数量
		/// </summary>
		public int ListCount
		{
			set{listCount = value;}
			get{return listCount;}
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
		/// 是否另开窗口
		/// </summary>
		public bool IsBlank
		{
			set{isBlank = value;}
			get{return isBlank;}
		}
		
		/// <summary>
		/// 样式名称
		/// </summary>
		public string ShowClass
		{
			set{showClass = value;}
			get{return showClass;}
		}
		
		/// <summary>
		/// 是否同列
		/// </summary>
		public bool IsDiv
		{
			// Has only a setter; the value reaches the child controls through DataBound.
			set{isDiv = value;}
		}
		#endregion
		
		private int classID = 0;
		/// <summary>
		/// Stays 1, so every class title links to the first page of its class.
		/// </summary>
		private int page = 1;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{			
			classID = Utils.GetID(Request.QueryString["acid"]);
			if(classID != 0)
			{
				TalleLor.Components.Business.NewsCategory articleClass = 
					new TalleLor.Components.Business.NewsCategory(classID);
				
				// The header literal is looked up on the parent, not inside this control.
				BinderLiteral((Literal)this.Parent.FindControl("HeaderTitle"),articleClass.Name);
			}
			if(!IsPostBack)
			{
				LoadData();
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
			ArticleDataList.ItemDataBound += new RepeaterItemEventHandler(ArticleDataList_ItemDataBound);
		}
	#endregion

		private void LoadData()
		{
			TalleLor.Components.Business.NewsCategory article = new TalleLor.Components.Business.NewsCategory();
			
			// Parent ID 0 fetches the top-level classes, independent of the classID read in
			// Page_Load.
			dt = article.GetArticleChildClass(0);
			ArticleDataList.DataSource = dt;
			ArticleDataList.DataBind();
		}

		/// <summary>
		/// 数据绑定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ArticleDataList_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				DataRowView drv = (DataRowView)e.Item.DataItem;
				
				BinderHyperLink((HyperLink)e.Item.FindControl("ArticleClassTitle"),drv["ClassName"].ToString(),"../../" + UrlLink.GetArticleClassLink(drv["ClassID"].ToString(),page.ToString()),isBlank);
				// The RSS link has no text and always opens in a new window.
				BinderHyperLink((HyperLink)e.Item.FindControl("ArticleClassRss"),null,"../../" + UrlLink.GetArticleClassRssLink(drv["ClassID"].ToString()),true);
				DataBound(drv,e);
			}			
		}

		/// <summary>
		/// 数据绑定
		/// </summary>
		/// <param name="_drv"></param>
		/// <param name="e"></param>
		private void DataBound(DataRowView _drv,RepeaterItemEventArgs e)
		{
			Panel childClassPanel;
			// Each row loads a fresh ArticleChildClass control, gives it the row's ClassID as
			// ParentID plus this control's display settings, and adds it to the row's
			// ArticleChildClass panel. Convert.ToInt32 throws if ClassID is null or not numeric.
			ArticleChildClass ArticleChildClass_c = (ArticleChildClass)LoadControl("ArticleChildClass.ascx");
			ArticleChildClass_c.ParentID = Convert.ToInt32(_drv["ClassID"]);
			
			ArticleChildClass_c.TitleLength = titleLength;
			ArticleChildClass_c.IsBlank = IsBlank;
			ArticleChildClass_c.ShowClass = showClass;
			ArticleChildClass_c.ListCount = listCount;
			ArticleChildClass_c.IsDiv = isDiv;
			
			childClassPanel = (Panel)e.Item.FindControl("ArticleChildClass");
			childClassPanel.Controls.Add(ArticleChildClass_c);
		}
	}
}
