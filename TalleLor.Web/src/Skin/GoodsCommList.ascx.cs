/*
 * Renders one page of goods that the host control has already fetched. The host sets DataSource,
 * Pagin and the display settings, then calls DataBind. DataBind attaches the item handlers to
 * whichever list controls exist and calls InitData. InitData binds the rows with paging links of
 * one of three kinds: category sort, goods-center type or search. Each item is drawn either as a
 * loaded item control placed in an "AGood" panel or by filling the item template's price, link,
 * favorite and image controls directly.
 */
namespace TalleLor.Web.Skin
{
    using TalleLor.Components;
    using TalleLor.Components.Business;
    using TalleLor.Components.Utility;
    using TalleLor.Components.WebBase;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class GoodsCommList : CalveLiaControl
    {
        /// <summary>
        /// Counts data items bound so far, across all lists of this instance. The handlers compare
        /// it with FrontCount to pick the show mode.
        /// </summary>
        private int frontCountIndex = 0;
        private bool haveDropDownList = true;
        private bool haveGo = true;
        private bool isSearch = false;
        private bool isType = false;
        protected Panel CurrentGoods;
        private string currentStyle = "0";
        /// <summary>
        /// Backing field for DataSource. Its DataSource table is what InitData checks for rows.
        /// </summary>
        protected PageDataSource _dataView;
        /// <summary>
        /// Used only in search-mode paging links, together with keys.
        /// </summary>
        private string exKey = null;
        protected Panel Paging;
        private Pagination pagin;
        protected Panel InexistenceGoods;
        protected Literal NoGoods;
        protected Repeater GoodsList;
        protected Repeater GoodsRepeater;
        protected DataList GoodsDataList;
        protected Literal GoodsDescription;
        /// <summary>
        /// With the default of 1, only the first item uses frontShowMode.
        /// </summary>
        private int frontCount = 1;
        private string frontShowMode = "AGood.ascx";
        private int introTextCount = 20;
        private string keys = null;
        protected Literal ClassInfo;
        protected Literal ClassName;
        private int pageSize = 0;
        private bool showBigImage = false;
        private int showCount = 0;
        private string showMode = "AGood.ascx";
        private string[] showModes = { "AGood.ascx" };
        private int subTextCount = 0;
        private int bigImageMaxWidth = 0;
        private string type = null;

        /// <summary>
        /// For each data row of GoodsDataList, it either loads an item control or fills the
        /// template's own controls, depending on whether the item has an "AGood" panel. It then
        /// advances frontCountIndex.
        /// </summary>
        private void GoodsDataList_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                Product good;
                DataRowView drv = (DataRowView)e.Item.DataItem;
                good = new Product(drv);
                Panel AGoodPanelHolder = (Panel)e.Item.FindControl("AGood");
                if (AGoodPanelHolder != null)
                {
                    AGood AGoodDisplay;
                    string currentShowMode = ShowMode;
                    // Trace with FrontCount = 2: items 0 and 1 load FrontShowMode, and item 2
                    // onward loads ShowMode. FrontCount = 0 sends every item to ShowMode.
                    if (FrontCount > 0)
                    {
                        if (frontCountIndex < FrontCount)
                        {
                            currentShowMode = FrontShowMode;
                        }
                    }
                    AGoodDisplay = (AGood)LoadControl(currentShowMode);
                    AGoodDisplay.IsBigImage = showBigImage;
                    AGoodDisplay.LoadGoodsInfo(drv);
                    AGoodDisplay.BigImageMaxWidth = BigImageMaxWidth;
                    AGoodDisplay.SubTextCount = subTextCount;
                    AGoodDisplay.IntroTextCount = IntroTextCount;
                    AGoodDisplay.Goods = good;
                    AGoodPanelHolder.Controls.Add(AGoodDisplay);

                }
                else
                {
                    //CommGood
                    Literal MarketPriceLiteral;
                    // With no "AGood" panel, the item template is expected to hold named controls.
                    // Each one found here is filled from the row's Product.
                    MarketPriceLiteral = (Literal)e.Item.FindControl("MarketPrice");
                    BinderLiteral(MarketPriceLiteral, Utils.GetMoneyString(good.MarketPrice));
                    // GoodsDescription is the control-level literal, rewritten on each item, so it
                    // ends up holding the last item's description.
                    BinderLiteral(GoodsDescription,good.Description);
                    MarketPriceLiteral = (Literal)e.Item.FindControl("MemberPrice");
                    BinderLiteral(MarketPriceLiteral, Utils.GetMoneyString(good.MemberPrice));        
                    MarketPriceLiteral = (Literal)e.Item.FindControl("GoodsDescription");
                    BinderLiteral(MarketPriceLiteral, good.Description);

                    HtmlAnchor BuyAnchor;
                    BuyAnchor = (HtmlAnchor)e.Item.FindControl("Buy");
                    // When the row's IsPresent value converts to true, the buy link is hidden.
                    // Otherwise it points to the shopping-cart link for the goods id.
                    if (Convert.ToBoolean(drv["IsPresent"]))
                    {
                        BuyAnchor.Visible = false;
                    }
                    else
                    {
                        // The "../../" prefix makes this link, like the other product links here,
                        // relative to two levels above the current page.
                        BinderHtmlAnchor(BuyAnchor, "../../" + UrlLink.GetShopCartLink(good.ID.ToString()));
                    }

                    //GoodNameLink
                    BuyAnchor = (HtmlAnchor)e.Item.FindControl("GoodLink");
                    BinderHtmlAnchor(BuyAnchor, true, "../../" + UrlLink.GetProductLink(good.ID.ToString()), good.Name);
                    //GoodNameLink
                    BuyAnchor = (HtmlAnchor)e.Item.FindControl("GoodName");
                    // subTextCount is passed as the length limit for the displayed name, and the
                    // full name is passed as well.
                    BinderHtmlAnchor(BuyAnchor, good.Name, "../../" + UrlLink.GetProductLink(good.ID.ToString()), subTextCount, true, good.Name);
                    //收藏夹
                    BuyAnchor = (HtmlAnchor)e.Item.FindControl("Favorite");
                    HtmlImage GoodImg;
                    // An absolute product URL built from the request host, used only inside the
                    // favorite link.
                    string goodUrl = Utils.GetSiteUrlAndPath(Request.Url.Host) + UrlLink.GetProductLink(good.ID.ToString());
                    if (BuyAnchor != null)
                    {
                        BuyAnchor.HRef = "../../" + UrlLink.GetProductLink(good.ID.ToString());
                        // The anchor's markup must define onclick, because its "$GoodsURL$" and
                        // "$GoodsName$" placeholders are replaced here with the favorite link and
                        // the goods name.
                        BuyAnchor.Attributes["onclick"] = BuyAnchor.Attributes["onclick"].Replace("$GoodsURL$", UrlLink.GetGoodsFavoriteLink(good.ID, goodUrl)).Replace("$GoodsName$", good.Name);
                    }
                    string img;
                    // The first small image is used when it is non-empty. Otherwise a default
                    // image path is used, without the "../../" prefix.
                    if (good.SmallImages[0] != "")
                    {
                        img = "../../" + good.SmallImages[0];
                    }
                    else
                    {
                        img = "Images/Default_Pic_Small.gif";
                    }

                    GoodImg = (HtmlImage)e.Item.FindControl("GoodImg");
                    BinderHtmlImage(GoodImg, img);
                }
                // It is incremented for both display paths, so FrontCount counts every data item,
                // whichever way it was drawn.
                frontCountIndex++;
            }
        }

        /// <summary>
        /// Same logic as the DataList handler, for GoodsList and GoodsRepeater, which share it.
        /// </summary>
        private void GoodsList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                Product good;
                DataRowView drv = (DataRowView)e.Item.DataItem;
                good = new Product(drv);
                Panel AGoodPanelHolder = (Panel)e.Item.FindControl("AGood");
                if (AGoodPanelHolder != null)
                {
                    AGood AGoodDisplay;
                    string currentShowMode = ShowMode;
                    if (FrontCount > 0)
                    {
                        if (frontCountIndex < FrontCount)
                        {
                            currentShowMode = FrontShowMode;
                        }
                    }
                    AGoodDisplay = (AGood)LoadControl(currentShowMode);
                    AGoodDisplay.IsBigImage = showBigImage;
                    AGoodDisplay.LoadGoodsInfo(drv);
                    AGoodDisplay.BigImageMaxWidth = BigImageMaxWidth;
                    AGoodDisplay.SubTextCount = subTextCount;
                    AGoodDisplay.IntroTextCount = IntroTextCount;
                    AGoodDisplay.Goods = good;
                    AGoodPanelHolder.Controls.Add(AGoodDisplay);

                }
                else
                {
                    //CommGood
                    Literal MarketPriceLiteral;
                    MarketPriceLiteral = (Literal)e.Item.FindControl("MarketPrice");
                    BinderLiteral(MarketPriceLiteral, Utils.GetMoneyString(good.MarketPrice));
                    BinderLiteral(GoodsDescription, good.Description);
                    MarketPriceLiteral = (Literal)e.Item.FindControl("MemberPrice");
                    BinderLiteral(MarketPriceLiteral, Utils.GetMoneyString(good.MemberPrice));
                    MarketPriceLiteral = (Literal)e.Item.FindControl("GoodsDescription");
                    BinderLiteral(MarketPriceLiteral, good.Description);

                    HtmlAnchor BuyAnchor;
                    BuyAnchor = (HtmlAnchor)e.Item.FindControl("Buy");
                    if (Convert.ToBoolean(drv["IsPresent"]))
                    {
                        BuyAnchor.Visible = false;
                    }
                    else
                    {
                        BinderHtmlAnchor(BuyAnchor, "../../" + UrlLink.GetShopCartLink(good.ID.ToString()));
                    }

                    //GoodNameLink
                    BuyAnchor = (HtmlAnchor)e.Item.FindControl("GoodLink");
                    BinderHtmlAnchor(BuyAnchor, true, "../../" + UrlLink.GetProductLink(good.ID.ToString()), good.Name);
                    //GoodNameLink
                    BuyAnchor = (HtmlAnchor)e.Item.FindControl("GoodName");
                    BinderHtmlAnchor(BuyAnchor, good.Name, "../../" + UrlLink.GetProductLink(good.ID.ToString()), subTextCount, true, good.Name);
                    //收藏夹
                    BuyAnchor = (HtmlAnchor)e.Item.FindControl("Favorite");
                    HtmlImage GoodImg;
                    string goodUrl = Utils.GetSiteUrlAndPath(Request.Url.Host) + UrlLink.GetProductLink(good.ID.ToString());
                    if (BuyAnchor != null)
                    {
                        BuyAnchor.HRef = "../../" + UrlLink.GetProductLink(good.ID.ToString());
                        BuyAnchor.Attributes["onclick"] = BuyAnchor.Attributes["onclick"].Replace("$GoodsURL$", UrlLink.GetGoodsFavoriteLink(good.ID, goodUrl)).Replace("$GoodsName$", good.Name);
                    }
                    string img;
                    if (good.SmallImages[0] != "")
                    {
                        img = "../../" + good.SmallImages[0];
                    }
                    else
                    {
                        img = "Images/Default_Pic_Small.gif";
                    }

                    GoodImg = (HtmlImage)e.Item.FindControl("GoodImg");
                    BinderHtmlImage(GoodImg, img);
                }
                frontCountIndex++;
            }
        }

        private void InitData()
        {
            // A missing "gcid" becomes 0, and non-numeric text throws FormatException. The value
            // is only used in category-sort links.
            int gcid =System.Convert.ToInt32(this.Request.QueryString["gcid"]);
            // Goods are shown only when DataSource holds a table with at least one row; a null
            // table or zero rows both show the not-found panel.
            if (this.DataSource.DataSource != null && this.DataSource.DataSource.Rows.Count > 0)
            {
                // Page size and shown-page count go onto Pagin only when a Paging panel exists.
                // Otherwise Pagin keeps whatever the host set.
                if (Paging != null)
                {
                    this.Paging.Controls.AddAt(0, Pagination.Paging(this.HaveDropDownList, this.HaveGo));
                    this.Pagin.PageSize = this.pageSize;
                    this.Pagin.PageNumber = this.showCount;
                    this.CurrentGoods.Visible = true;
                }
                // Category mode: neither flag is set, so links come from GetGoodsSortLink with
                // gcid, style and page size, and "$Page$" marks the page number.
                if (!this.IsType && !this.IsSearch)
                {
                    this.Pagin.HaveDropDownList = this.HaveDropDownList;
                    this.Pagin.HaveGo = this.HaveGo;
                    if (this.GoodsList != null)
                        this.Pagin.RepeaterDataBind(this.GoodsList, this.DataSource, this.Paging, UrlLink.GetGoodsSortLink(gcid.ToString(), "$Page$", this.CurrentStyle, this.pageSize.ToString()));
                    if (this.GoodsRepeater != null)
                        this.Pagin.RepeaterDataBind(this.GoodsRepeater, this.DataSource, this.Paging, UrlLink.GetGoodsSortLink(gcid.ToString(), "$Page$", this.CurrentStyle, this.pageSize.ToString()));
                    if (this.GoodsDataList != null)
                        this.Pagin.RepeaterDataBind(this.GoodsDataList, this.DataSource, this.Paging, UrlLink.GetGoodsSortLink(gcid.ToString(), "$Page$", this.CurrentStyle, this.pageSize.ToString()));
                }
                else
                {
                    // IsType is checked first, so when both flags are true the goods-center links
                    // win.
                    if (this.IsType)
                    {
                        this.Pagin.HaveDropDownList = this.HaveDropDownList;
                        this.Pagin.HaveGo = this.HaveGo;
                        if (this.GoodsList != null)
                            this.Pagin.RepeaterDataBind(this.GoodsList, this.DataSource, this.Paging, UrlLink.GetGoodsCenterLink(this.TypeID, "$Page$", this.CurrentStyle, this.pageSize.ToString()));
                        if (this.GoodsRepeater != null)
                            this.Pagin.RepeaterDataBind(this.GoodsRepeater, this.DataSource, this.Paging, UrlLink.GetGoodsCenterLink(this.TypeID, "$Page$", this.CurrentStyle, this.pageSize.ToString()));
                        if (this.GoodsDataList != null)
                            this.Pagin.RepeaterDataBind(this.GoodsDataList, this.DataSource, this.Paging, UrlLink.GetGoodsCenterLink(this.TypeID, "$Page$", this.CurrentStyle, this.pageSize.ToString()));
                    }
                    else if (this.IsSearch)
                    {
                        // Search links carry Keys and ExKey, so the search terms survive a page
                        // change.
                        this.Pagin.HaveDropDownList = this.HaveDropDownList;
                        this.Pagin.HaveGo = this.HaveGo;
                        if (this.GoodsList != null)
                            this.Pagin.RepeaterDataBind(this.GoodsList, this.DataSource, this.Paging, UrlLink.GetSearchListLink("$Page$", this.CurrentStyle, this.pageSize.ToString(), this.Keys, this.ExKey));
                        if (this.GoodsRepeater != null)
                            this.Pagin.RepeaterDataBind(this.GoodsRepeater, this.DataSource, this.Paging, UrlLink.GetSearchListLink("$Page$", this.CurrentStyle, this.pageSize.ToString(), this.Keys, this.ExKey));
                        if (this.GoodsDataList != null)
                            this.Pagin.RepeaterDataBind(this.GoodsDataList, this.DataSource, this.Paging, UrlLink.GetSearchListLink("$Page$", this.CurrentStyle, this.pageSize.ToString(), this.Keys, this.ExKey));
                    }
                }
            }
            else
            {
                this.InexistenceGoods.Visible = true;
                this.CurrentGoods.Visible = false;
                this.NoGoods.Text = base.Language.GoodsList_NoGoods;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        private void InitializeComponent()
        {
        }


        public PageDataSource DataSource
        {
            get
            {
                return this._dataView;
            }
            set
            {
                this._dataView = value;
            }
        }

        /// <summary>
        /// The handlers are attached here rather than in OnInit, so DataSource and the settings
        /// must already be set when DataBind is called. InitData binds at once.
        /// </summary>
        public override void DataBind()
        {
            if (this.GoodsList != null)
            {
                this.GoodsList.ItemDataBound += new RepeaterItemEventHandler(this.GoodsList_ItemDataBound);
            }
            if (this.GoodsRepeater != null)
            {
                this.GoodsRepeater.ItemDataBound += new RepeaterItemEventHandler(this.GoodsList_ItemDataBound);
            }
            if (this.GoodsDataList != null)
            {
                this.GoodsDataList.ItemDataBound += new DataListItemEventHandler(this.GoodsDataList_ItemDataBound);
            }
            this.InitData();
        }

        /// <summary>
        /// Returns the assigned Pagination, or creates one on first read when none has been set.
        /// </summary>
        public Pagination Pagin
        {
            get
            {
                if (this.pagin == null)
                {
                    this.pagin = new Pagination();
                }
                return this.pagin;
            }
            set
            {
                this.pagin = value;
            }
        }

        /// <summary>
        /// Shares its backing field with TitleLength. It limits the displayed goods name in both
        /// item handlers.
        /// </summary>
        public int SubTextCount
        {
            get
            {
                return this.subTextCount;
            }
            set
            {
                this.subTextCount = value;
            }
        }


        public int TitleLength
        {
            get { return this.subTextCount; }
            set { this.subTextCount = value; }
        }

        /// <summary>
        /// No fallback for an empty value here. The string is passed straight to LoadControl.
        /// </summary>
        public string ShowMode
        {
            get
            {
                return this.showMode;
            }
            set
            {
                this.showMode = value;
            }
        }

        public int PageSize
        {
            get
            {
                return this.pageSize;
            }
            set
            {
                this.pageSize = value;
            }
        }

        /// <summary>
        /// Copied to Pagin.PageNumber only when a Paging panel exists. ShowPageCount is an alias.
        /// </summary>
        public int ShowCount
        {
            get
            {
                return this.showCount;
            }
            set
            {
                this.showCount = value;
            }
        }

        public int ShowPageCount
        {
            get
            {
                return this.ShowCount;
            }
            set
            {
                this.ShowCount = value;
            }
        }

        public string FrontShowMode
        {
            get
            {
                return this.frontShowMode;
            }
            set
            {
                this.frontShowMode = value;
            }
        }

        /// <summary>
        /// Number of leading items drawn with FrontShowMode. 0 or less turns the front mode off.
        /// </summary>
        public int FrontCount
        {
            get
            {
                return this.frontCount;
            }
            set
            {
                this.frontCount = value;
            }
        }

        public bool IsBigImage
        {
            get
            {
                return this.showBigImage;
            }
            set
            {
                this.showBigImage = value;
            }
        }

        /// <summary>
        /// Only "yes" (case-insensitive) sets true here, so "true" sets false. A null value throws
        /// on ToLower.
        /// </summary>
        public string ShowBigImage
        {
            get
            {
                return (this.showBigImage ? "yes" : "no");
            }
            set
            {
                this.showBigImage = (value.ToLower() == "yes") ? true : false;
            }
        }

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

        public int IntroTextCount
        {
            get
            {
                return this.introTextCount;
            }
            set
            {
                this.introTextCount = value;
            }
        }

        public string ShowModes
        {
            get
            {
                return string.Join("|", this.showModes);
            }
            set
            {
                this.showModes = value.Split(new char[] { '|' });
            }
        }

        public string CurrentStyle
        {
            get
            {
                return this.currentStyle;
            }
            set
            {
                this.currentStyle = value;
            }
        }

        /// <summary>
        /// Goods-center type passed into paging links when IsType is set.
        /// </summary>
        public string TypeID
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Chooses goods-center paging links in InitData, and takes precedence over IsSearch.
        /// </summary>
        public bool IsType
        {
            get
            {
                return this.isType;
            }
            set
            {
                this.isType = value;
            }
        }

        public bool IsSearch
        {
            get
            {
                return this.isSearch;
            }
            set
            {
                this.isSearch = value;
            }
        }

        /// <summary>
        /// Extra search value added to search-mode paging links. It is null unless the host sets
        /// it.
        /// </summary>
        public string ExKey
        {
            get
            {
                return this.exKey;
            }
            set
            {
                this.exKey = value;
            }
        }

        public string Keys
        {
            get
            {
                return this.keys;
            }
            set
            {
                this.keys = value;
            }
        }

        /// <summary>
        /// Copied to Pagin and to the Pagination.Paging call in InitData, and likewise for HaveGo.
        /// </summary>
        public bool HaveDropDownList
        {
            get
            {
                return this.haveDropDownList;
            }
            set
            {
                this.haveDropDownList = value;
            }
        }

        public bool HaveGo
        {
            get
            {
                return this.haveGo;
            }
            set
            {
                this.haveGo = value;
            }
        }
    }
}
