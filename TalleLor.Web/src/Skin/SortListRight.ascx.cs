/*
 * Renders the paged goods list for the category given by the gcid query value. InitData applies
 * default paging settings, reads styleID and pageSize from the query string, and loads the
 * category and one page of its goods. It binds them to a Repeater, a DataList, or a GoodsCommList
 * control loaded from the selected style file, whichever of these the skin provides. An empty page
 * shows the no-goods panel instead. Both item handlers build each row either by loading an AGood
 * control into an AGood panel or by filling named literals, links and an image. They share
 * frontCountIndex so the first FrontCount rows can use FrontShowMode. Output is cached for 300
 * seconds per gcid, Page, styleID and pageSize.
 */
namespace TalleLor.Web.Skin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components.Business;
	using TalleLor.Components.Utility;
	using TalleLor.Components.WebBase;
	using TalleLor.Components;

	/// <summary>
	/// SortListRight 的摘要说明。
	/// </summary>
	[PartialCaching(300, "gcid;Page;styleID;pageSize", null, null)]
	public class SortListRight : CalveLiaControl, ILinkStyle, IPagerStyle, IGoodsListFullPage
	{
		/// <summary>
		/// The skin may leave out any of these controls; each use below is guarded by a null check,
		/// except in the item handlers' direct-fill path.
		/// </summary>
		protected System.Web.UI.WebControls.Literal ClassName;
		protected System.Web.UI.WebControls.Literal ShopName;
		protected System.Web.UI.WebControls.Literal ClassInfo;
		protected System.Web.UI.WebControls.Repeater GoodsList;
		protected System.Web.UI.WebControls.DataList GoodsDataList;
		protected System.Web.UI.WebControls.PlaceHolder GoodsListPlaceHolder;

		protected SwitchGoodsListStyle switchGoodsListStyle;
		protected SwitchGoodsListPage switchGoodsListPage;
		
		protected System.Web.UI.WebControls.Panel InexistenceGoods;
		protected System.Web.UI.WebControls.Panel CurrentGoods;
		protected System.Web.UI.WebControls.Literal NoGoods;
		protected System.Web.UI.WebControls.LinkButton RelationGoods;
		protected System.Web.UI.WebControls.LinkButton AllGoods;
		protected System.Web.UI.WebControls.Panel Paging;
		protected System.Web.UI.WebControls.Panel AGood;

		/// <summary>
		/// Length passed to the item controls and name links as SubTextCount; the SubTextCount and
		/// TitleLength properties share it.
		/// </summary>
		private int subTextCount = 0;
		/// <summary>
		/// A value of 0 becomes 20 in InitData; a positive pageSize query value overrides either.
		/// </summary>
		private int pageSize = 0;
		/// <summary>
		/// A value of 0 is replaced by the skin's PageShowCount.
		/// </summary>
		private int showCount = 0;
		/// <summary>
		/// Category id taken from the gcid query value in InitData.
		/// </summary>
		private int id;
        /// <summary>
        /// Counts data rows bound so far in this request; both item handlers read and advance it,
        /// and InitData does not reset it.
        /// </summary>
        private int frontCountIndex = 0;
        
		/// <summary>
		/// Control file loaded for each row that is not among the first FrontCount rows.
		/// </summary>
		private string showMode = "AGood.ascx";
        private string frontShowMode = "AGood.ascx";
        /// <summary>
        /// Number of leading rows rendered with FrontShowMode; 0 turns this off.
        /// </summary>
        private int frontCount = 0;
		private bool showBigImage = false;
		private int bigImageMaxWidth = 0;
		private int introTextCount = 20;//商品简介长度
		/// <summary>
		/// Both arrays are indexed by the styleID query value through GetStyleIndex.
		/// </summary>
		private string[] showModes = new string[] { "AGood.ascx" };
		private string[] goodsListStyles = new string[]{"goodsList.ascx"};
		/// <summary>
		/// Replaced by the styleID query value when present; passed on to GoodsCommList and used in
		/// the page-size links.
		/// </summary>
		private string currentStyle = "0";
		private bool haveDropDownList = true;
		private bool haveGo = true;

	
		protected void Page_Load(object sender, System.EventArgs e)
		{
            InitData();
	    }


		/// <summary>
		/// Page index as returned by Utils.GetPageIndex; it selects which page GetChildGoods
		/// returns.
		/// </summary>
		private int CurrentPage
		{
			get
			{
				return Utils.GetPageIndex();
			}
		}

		private void InitData()
		{
			// The skin is needed here only for its default page-number count.
			CYVORIASkin skin = CYVORIASkin.Current;
			if (subTextCount == 0)
			{
			}
			if (pageSize == 0)
			{
				pageSize = 20;
			}
			if (showCount == 0)
			{
				showCount = skin.PageNumberStyle.PageShowCount;
			}
			
			// A missing gcid converts to 0, because Convert.ToInt32 of a null string returns 0; a
			// non-numeric value makes it throw.
			id = Convert.ToInt32(Request.QueryString["gcid"]);
			if (Request.QueryString["styleID"] != null)
			{
				CurrentStyle = Request.QueryString["styleID"].ToString();
			}
			// Only a positive pageSize overrides; for example pageSize=0 or -5 keeps the
			// configured or default size.
			if (Request.QueryString["pageSize"] != null)
			{
				int requestedPageSize = Convert.ToInt32(Request.QueryString["pageSize"]);
				if (requestedPageSize > 0)
				{
					pageSize = requestedPageSize;
				}
			} 

			Category category = new Category(id);

            BinderLiteral(ClassName, category.Name);//绑定分类名
			// Fetches the single page CurrentPage of the category's goods, pageSize rows long.
			PageDataSource pageDataSource = category.GetChildGoods(id, pageSize, CurrentPage);
            
			BinderLiteral(ClassInfo, Category.GetClassPath(id, false)); 
			Pagination pagination = new Pagination();


			// The list is bound only when the page has rows; a null table or zero rows takes the
			// no-goods branch.
			if (pageDataSource.DataSource!=null && pageDataSource.DataSource.Rows.Count > 0)
			{
				if (Paging != null)
				{
					// The pager controls are inserted at the front of the Paging panel, and the
					// pagination sizes are set only when that panel exists.
					Paging.Controls.AddAt(0, Pagination.Paging(HaveDropDownList, HaveGo));

					pagination.PageSize = pageSize;
					pagination.PageNumber = showCount;
				}

                if (GoodsList != null)
					pagination.RepeaterDataBind(GoodsList, pageDataSource, Paging, UrlLink.GetGoodsSortLink(id, "$Page$"));
				if (GoodsDataList != null)
					pagination.RepeaterDataBind(GoodsDataList, pageDataSource, Paging, UrlLink.GetGoodsSortLink(id, "$Page$"));

                if (GoodsListPlaceHolder != null)
                {
					
					// Example: GoodsListStyles "a.ascx|b.ascx" with styleID=1 loads b.ascx;
					// styleID=5 or a missing styleID loads a.ascx.
					GoodsCommList goodsmList = (GoodsCommList)LoadControl(goodsListStyles[GetStyleIndex(goodsListStyles)]);

                    goodsmList.Pagin = pagination;
                    goodsmList.ShowModes = ShowModes;
                    goodsmList.ShowMode = showModes[GetStyleIndex(showModes)];
                    goodsmList.TitleLength = TitleLength;
                    goodsmList.BigImageMaxWidth = BigImageMaxWidth;
                    goodsmList.FrontCount = FrontCount;
                    goodsmList.FrontShowMode = FrontShowMode;
                    goodsmList.IntroTextCount = IntroTextCount;
                    goodsmList.IsBigImage = IsBigImage;
                    goodsmList.SubTextCount = SubTextCount;
                    goodsmList.PageSize = PageSize;
                    goodsmList.ShowCount = ShowCount;
                    goodsmList.CurrentStyle = CurrentStyle;
					goodsmList.IsType = false;
					goodsmList.IsSearch = false;
					goodsmList.HaveDropDownList = HaveDropDownList;
					goodsmList.HaveGo = HaveGo;
                    // Every setting is copied before DataBind so the loaded list renders with
                    // them, and the control is added to the placeholder only after binding.
                    goodsmList.DataSource = pageDataSource;
                    goodsmList.DataBind();
                    GoodsListPlaceHolder.Controls.Add(goodsmList);
                }
                

			}
			else
			{
				// With no goods, the empty panel and message replace the current-goods panel when
				// the skin has them.
				if (InexistenceGoods != null)
				{
					InexistenceGoods.Visible = true;
				}
				if (CurrentGoods != null)
				{
					CurrentGoods.Visible = false;
				}

				if (NoGoods != null)
				{
					NoGoods.Text = Language.GoodsList_NoGoods;
				}
				
			}

			// Runs whether or not goods were found. The style switcher gets a link with "$sId$" in
			// place of the style and keeps page and size; the page-size switcher gets "$pageSize$"
			// and keeps page and style.
			if (switchGoodsListStyle != null)
			{
				switchGoodsListStyle.SetNavigationUrls(UrlLink.GetGoodsSortLink(id.ToString(), pagination.CurrentPage.ToString(),"$sId$",pageSize.ToString()));
			}

			if (switchGoodsListPage != null)
			{
				switchGoodsListPage.SetNavigationUrls(UrlLink.GetGoodsSortLink(id.ToString(), pagination.CurrentPage.ToString(),CurrentStyle,"$pageSize$"));
			}
			
		}


		/// <summary>
		/// Reads styleID afresh; a missing or out-of-range value falls back to index 0, while a
		/// non-numeric value makes Convert.ToInt32 throw.
		/// </summary>
		private int GetStyleIndex(string[] styles)
		{
			int styleIndex = Convert.ToInt32(Request.QueryString["styleID"]);
			return (styleIndex >= 0 && styleIndex < styles.Length) ? styleIndex : 0;
		}


		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Item handlers are attached here, before Load, so they are in place when InitData binds
		/// the lists.
		/// </summary>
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
			if (GoodsList != null)
				GoodsList.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(GoodsList_ItemDataBound);
			if (GoodsDataList != null)
				GoodsDataList.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(GoodsDataList_ItemDataBound);
		}
		#endregion

		#region 自定义控件属性

		/// <summary>
		///	控制商品简介的字数，定义为0表示不显示商品简介
		/// </summary>
		public int SubTextCount
		{
			get
			{
				return subTextCount;
			}
			set
			{
				subTextCount = value;
			}
		}

		/// <summary>
		///	控制商品简介的字数，定义为0表示不显示商品简介
		/// </summary>
		public int TitleLength
		{
			// TitleLength reads and writes the same subTextCount field as SubTextCount, so setting
			// either one changes both.
			get
			{
				return subTextCount;
			}
			set
			{
				subTextCount = value;
			}
		}

		/// <summary>
		/// 列表显示模式
		/// </summary>
		public string ShowMode
		{
			get
			{
				return showMode;
			}
			set
			{
				showMode = value;
			}
		}

		/// <summary>
		///	商品每页显示的数量
		/// </summary>
		public int PageSize
		{
			get
			{
				return pageSize;
			}
			set
			{
				pageSize = value;
			}
		}

		/// <summary>
		/// 页码显示的数量
		/// </summary>
		public int ShowCount
		{
			get
			{
				return showCount;
			}
			set
			{
				showCount = value;
			}
		}

		/// <summary>
		/// 页码显示的数量
		/// </summary>
		public int ShowPageCount
		{
			// Alias of ShowCount.
			get
			{
				return ShowCount;
			}
			set
			{
				ShowCount = value;
			}
		}

        /// <summary>
        /// 反斜显示方式
        /// </summary>
        public string FrontShowMode
        {
            get
            {
                return frontShowMode;
            }
            set
            {
                frontShowMode = value;
            }
        }
        /// <summary>
        /// 反斜条数
        /// </summary>
        public int FrontCount
        {
            get
            {
                return frontCount;
            }
            set
            {
                frontCount = value;
            }
        }


		/// <summary>
		/// 是否显示大图
		/// </summary>
		public bool IsBigImage
		{
			get
			{
				return showBigImage;
			}
			set
			{
				showBigImage = value;
			}
		}
		/// <summary>
		/// 是否显示大图
		/// </summary>
		public string ShowBigImage
		{
			get
			{
				// String form of IsBigImage: "yes" in any letter case sets true, and any other
				// value sets false.
				return showBigImage ? "yes" : "no";
			}
			set
			{
				showBigImage = (value.ToLower() == "yes" ? true : false);
			}
		}

		/// <summary>
		/// 显示大图时，商品图片的最大宽度
		/// </summary>
		public int BigImageMaxWidth
		{
			get
			{
				return bigImageMaxWidth;
			}
			set
			{
				bigImageMaxWidth = value;
			}
		}

		/// <summary>
		/// 显示商品简介长度
		/// </summary>
		public int IntroTextCount
		{
			get
			{
				return introTextCount;
			}
			set
			{
				introTextCount = value;
			}
		}

		/// <summary>
		/// 显示商品列表个数
		/// </summary>
		public int ListCount
		{
			get
			{
				return 1;
			}
			set
			{
				int count = value;
			}
		}


		/// <summary>
		/// 商品列表显示样式，格式：AGood.ascx|AGood.ascx，多个样式用 "|" 分割
		/// </summary>
		public string ShowModes
		{
			get
			{
				// Split keeps empty entries, so "a.ascx||b.ascx" gives three entries and styleID=1
				// would select an empty name.
				return String.Join("|", showModes);
			}
			set
			{
				showModes = value.Split('|');
			}
		}

        public string GoodsListStyles
        {
            get
            {
                return String.Join("|", goodsListStyles);
            }
            set
            {
                goodsListStyles = value.Split('|');
            }
        }

        public string CurrentStyle
        {
			get
            {
                return currentStyle;
            }
            set
            {
                currentStyle = value;
            }
        }


		/// <summary>
		/// 是否显示每页商品数量滚动条
		/// </summary>
		public bool HaveDropDownList
		{
			get
			{
				return haveDropDownList;
			}
			set
			{
				haveDropDownList = value;
			}
		}

		/// <summary>
		/// 是否显示Go
		/// </summary>
		public bool HaveGo
		{
			get
			{
				return haveGo;
			}
			set
			{
				haveGo=value;
			}
		}

		#endregion


        /// <summary>
        /// Handles each Repeater data row with one of two layouts: an AGood panel receives a loaded
        /// item control, otherwise the template's own literals, links and image are filled.
        /// </summary>
        private void GoodsList_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Product good;
                DataRowView rowv = (DataRowView)e.Item.DataItem;
                good = new Product(rowv);
                Panel AGood = (Panel) e.Item.FindControl("AGood");

                if(AGood != null)
                {
                    string viewMode = ShowMode;
                    // Example: FrontCount 2 renders the first two rows with FrontShowMode and
                    // every later row with ShowMode.
                    if (FrontCount > 0)
                    {
                        if (frontCountIndex < FrontCount)
                        {
                            viewMode = FrontShowMode;
                        }
                    }

                    // The loaded file must contain an AGood control for this cast to work, and its
                    // settings are applied before it is added to the panel.
                    TalleLor.Web.Skin.AGood aUI=(TalleLor.Web.Skin.AGood)LoadControl(viewMode);
                    aUI.IsBigImage=showBigImage;
                    aUI.LoadGoodsInfo(rowv);
                    aUI.BigImageMaxWidth = BigImageMaxWidth;
                    aUI.SubTextCount=subTextCount;
                    aUI.IntroTextCount = IntroTextCount;
                    aUI.Goods=good;
                    AGood.Controls.Add(aUI);
                }
                else
                {
                    // The direct path needs the Favorite anchor and its onclick attribute to
                    // exist, since both are used without a null check.
                    Literal MarketPrice=(Literal)e.Item.FindControl("MarketPrice");
                    BinderLiteral(MarketPrice,Utils.GetMoneyString(good.MarketPrice));
					
                    Literal MemberPrice=(Literal)e.Item.FindControl("MemberPrice");
                    BinderLiteral(MemberPrice,Utils.GetMoneyString(good.MemberPrice));
					
                    HtmlAnchor anchor=(HtmlAnchor)e.Item.FindControl("Buy");
                    BinderHtmlAnchor(anchor,"../../"+UrlLink.GetShopCartLink(good.ID.ToString()));

                    anchor=(HtmlAnchor)e.Item.FindControl("GoodLink");
                    BinderHtmlAnchor(anchor,true,"../../"+UrlLink.GetProductLink(good.ID.ToString()),good.Name);
					
                    anchor=(HtmlAnchor)e.Item.FindControl("GoodName");
                    BinderHtmlAnchor(anchor,good.Name,"../../"+UrlLink.GetProductLink(good.ID.ToString()),subTextCount,true,good.Name);
					
                    anchor=(HtmlAnchor)e.Item.FindControl("Favorite");
                    // Absolute product URL used in the favorite link; the anchor's href itself
                    // stays relative.
                    string URL=Utils.GetSiteUrlAndPath(Request.Url.Host)+UrlLink.GetProductLink(good.ID.ToString());
                    anchor.HRef = "../../" + UrlLink.GetProductLink(good.ID.ToString());	
                    // The onclick template's $GoodsURL$ and $GoodsName$ markers are replaced with
                    // the favorite link and the product name.
                    anchor.Attributes["onclick"] = anchor.Attributes["onclick"].Replace("$GoodsURL$",UrlLink.GetGoodsFavoriteLink(good.ID,URL)).Replace("$GoodsName$",good.Name);
                    string filepath;
                    // An empty first small image falls back to the default picture path.
                    if(good.SmallImages[0] != "")
                    {
                        filepath = "../../" + good.SmallImages[0];
                    }
                    else
                    {
                        filepath = "Images/Default_Pic_Small.gif";
                    }

                    HtmlImage img=(HtmlImage)e.Item.FindControl("GoodImg");
                    BinderHtmlImage(img,filepath);
                }
                	// Advanced for every data row, whichever layout was used, so the FrontCount
                	// rows are counted from the top of the list.
                	frontCountIndex++;
            }

        }

        /// <summary>
        /// Same row building as GoodsList_ItemDataBound for the DataList. It shares
        /// frontCountIndex, so when both lists are bound, counting continues from the Repeater's
        /// rows.
        /// </summary>
        private void GoodsDataList_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
        {
            if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Product good;
                DataRowView rowv = (DataRowView)e.Item.DataItem;
                good = new Product(rowv);

                Panel AGood = (Panel) e.Item.FindControl("AGood");

                if(AGood != null)
                {
                    string viewMode = ShowMode;
                    if (FrontCount > 0)
                    {
                        if (frontCountIndex < FrontCount)
                        {
                            viewMode = FrontShowMode;
                        }
                    }
                    // As in the Repeater handler, the loaded file must hold an AGood control, and
                    // it is configured before being added.
                    TalleLor.Web.Skin.AGood auc=(TalleLor.Web.Skin.AGood)LoadControl(viewMode);
                    auc.IsBigImage=showBigImage;
                    auc.LoadGoodsInfo(rowv);
                    auc.BigImageMaxWidth = BigImageMaxWidth;
                    auc.SubTextCount=subTextCount;
                    auc.IntroTextCount = IntroTextCount;
                    auc.Goods=good;
                    AGood.Controls.Add(auc);
                }
                else
                {
                    Literal MarketPrice=(Literal)e.Item.FindControl("MarketPrice");
                    BinderLiteral(MarketPrice,Utils.GetMoneyString(good.MarketPrice));
					
                    Literal MemberPrice=(Literal)e.Item.FindControl("MemberPrice");
                    BinderLiteral(MemberPrice,Utils.GetMoneyString(good.MemberPrice));
					
                    HtmlAnchor anchor=(HtmlAnchor)e.Item.FindControl("Buy");
                    BinderHtmlAnchor(anchor,"../../"+UrlLink.GetShopCartLink(good.ID.ToString()));

                    anchor=(HtmlAnchor)e.Item.FindControl("GoodLink");
                    BinderHtmlAnchor(anchor,true,"../../"+UrlLink.GetProductLink(good.ID.ToString()),good.Name);
					
                    anchor=(HtmlAnchor)e.Item.FindControl("GoodName");
                    BinderHtmlAnchor(anchor,good.Name,"../../"+UrlLink.GetProductLink(good.ID.ToString()),subTextCount,true,good.Name);
					
                    anchor=(HtmlAnchor)e.Item.FindControl("Favorite");
                    string URL=Utils.GetSiteUrlAndPath(Request.Url.Host)+UrlLink.GetProductLink(good.ID.ToString());
                    anchor.HRef = "../../" + UrlLink.GetProductLink(good.ID.ToString());	
                    anchor.Attributes["onclick"] = anchor.Attributes["onclick"].Replace("$GoodsURL$",UrlLink.GetGoodsFavoriteLink(good.ID,URL)).Replace("$GoodsName$",good.Name);
                    string filepath;
                    // An empty first small image falls back to the default picture path.
                    if(good.SmallImages[0] != "")
                    {
                        filepath = "../../" + good.SmallImages[0];
                    }
                    else
                    {
                        filepath = "Images/Default_Pic_Small.gif";
                    }
                    HtmlImage img=(HtmlImage)e.Item.FindControl("GoodImg");
                    BinderHtmlImage(img,filepath);
                }

                // Counts this row toward FrontCount, whichever layout was used.
                frontCountIndex++;
            }
        }
    }
}
