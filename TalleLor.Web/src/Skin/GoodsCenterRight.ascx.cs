/*
 * Lists goods of a chosen type one page at a time. Page_Load first copies the drop-down and Go
 * settings into CYVORIASkin.Current.PageNumberStyle, then calls InitData. InitData reads "type",
 * "styleID" and "pageSize" from the query string, fills unset settings from the skin and asks
 * Product.SearchGoods for the current page. The rows are bound either straight to whichever of
 * GoodsList, GoodsRepeater and GoodsDataList the template holds, or, when GoodsListPlaceHolder
 * exists, through a loaded GoodsCommList that gets every display setting copied onto it. If there
 * are no goods, the not-found panel is shown.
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
    using System.Web.UI.WebControls;

    public partial class GoodsCenterRight : CalveLiaControl, ILinkStyle, IGoodsListFullPage, IGoodsList, IListData
    {
        protected Literal ClassName;
        /// <summary>
        /// Write-only. It sets listCount, the number of items between row markers in the item
        /// handlers. If it is left at 0, InitData replaces it with skin.GoodsCenter.CellCount.
        /// </summary>
        public int CellCount
        {
            set
            {
                this.listCount = value;
            }
        }

        /// <summary>
        /// Read on every access, so the page number comes from Utils.GetPageIndex each time, not
        /// from a stored field.
        /// </summary>
        private int CurrentPage
        {
            get
            {
                return Utils.GetPageIndex();
            }
        }

        protected PlaceHolder GoodsListPlaceHolder;
        protected Repeater GoodsList;
        protected Repeater GoodsRepeater;
        protected DataList GoodsDataList;
        protected Panel CurrentGoods;
        protected Literal NoGoods;
        protected Panel InexistenceGoods;
        protected Panel Paging;

        /// <summary>
        /// Counts items within the current row for the row-break logic in both item handlers. It
        /// starts at 1 so that the listCount-th item triggers the first break.
        /// </summary>
        private int index = 1;
        private int introTextCount = 50;
        private bool showBigImage = false;
        /// <summary>
        /// Paths of item controls, chosen by styleID through GetStyleIndex. ShowModes fills this
        /// array from a "|"-separated string.
        /// </summary>
        private string[] showModes = { "AGood.ascx" };
        /// <summary>
        /// Paths of GoodsCommList controls, chosen by styleID the same way. The GoodsListStyles
        /// property fills it.
        /// </summary>
        private string[] goodsListStyles = { "goodsList.ascx" };
        /// <summary>
        /// "-1" or null makes InitData use the paging URL template without style and page size. Any
        /// other value puts both into the links.
        /// </summary>
        private string currentStyle = "0";
        private int bigImageMaxWidth = 0;
        private string frontShowMode = "AGood.ascx";
        private int frontCount = 0;
        private bool haveDropDownList = true;
        private bool haveGo = true;
        private int listCount = 0;
        private int subTextCount = 0;
        private int pageSize = 0;
        private int showCount = 0;
        private string type = "";
        private string url;
        protected Literal ClassInfo;
        protected SwitchGoodsListStyle switchGoodsListStyle;
        protected SwitchGoodsListPage switchGoodsListPage;
        private string showMode = "AGood.ascx";

        /// <summary>
        /// Runs for each data row of GoodsDataList. It loads the control named by ShowMode, gives
        /// it the row and the display settings, and places it in the item's "AGood" panel. Header
        /// and footer items are skipped.
        /// </summary>
        private void GoodsDataList_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                this.drv = (DataRowView)e.Item.DataItem;
                Panel aGoodPanelHolder = (Panel)e.Item.FindControl("AGood");
                AGood aGoodDisplay = (AGood)LoadControl(this.ShowMode);
                aGoodDisplay.IsBigImage = showBigImage;
                aGoodDisplay.LoadGoodsInfo(this.drv);
                aGoodDisplay.SubTextCount = subTextCount;
                aGoodDisplay.Goods = new Product(this.drv);
                aGoodDisplay.IntroTextCount = IntroTextCount;
                aGoodPanelHolder.Controls.Add(aGoodDisplay);
                // Trace with listCount = 3: index goes 1, 2, then 3 >= 3, so a "<tr></tr>" literal
                // is added, index is set to 0 and then incremented back to 1. The effect is a
                // marker after every third item.
                if (this.index >= this.listCount)
                {
                    index = 0;
                    e.Item.Controls.Add(new LiteralControl("<tr></tr>"));
                }
                this.index++;
            }
        }

        /// <summary>
        /// Same work as the DataList handler, for GoodsList and GoodsRepeater. The two repeaters
        /// share this handler and share the index counter.
        /// </summary>
        private void GoodsList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                this.drv = (DataRowView)e.Item.DataItem;
                Panel aGoodPanelHolder = (Panel)e.Item.FindControl("AGood");
                AGood aGoodDisplay = (AGood)LoadControl(this.ShowMode);
                aGoodDisplay.IsBigImage = showBigImage;
                aGoodDisplay.LoadGoodsInfo(this.drv);
                aGoodDisplay.SubTextCount = subTextCount;
                aGoodDisplay.Goods = new Product(this.drv);
                aGoodDisplay.IntroTextCount = IntroTextCount;
                aGoodPanelHolder.Controls.Add(aGoodDisplay);
                if (this.index >= this.listCount)
                {
                    index = 0;
                    e.Item.Controls.Add(new LiteralControl("<tr></tr>"));
                }
                this.index++;
            }
        }

        /// <summary>
        /// Values set by the host control or markup take precedence. Only zeros are replaced by
        /// defaults or skin values, and query-string values then override style and page size.
        /// </summary>
        private void InitData()
        {
            this.type = this.Request.QueryString["type"];
            CYVORIASkin skin = CYVORIASkin.Current;
            if (this.listCount == 0)
            {
                this.listCount = skin.GoodsCenter.CellCount;
            }
            if (this.subTextCount == 0)
            {
            }
            if (this.pageSize == 0)
            {
                // A pageSize still 0 at this point becomes 3 rows per page, unless a positive
                // "pageSize" query value follows.
                this.pageSize = 3;
            }
            if (this.showCount == 0)
            {
                this.showCount = skin.PageNumberStyle.PageShowCount;
            }
            TalleLor.Components.Business.Product products = new TalleLor.Components.Business.Product();
            // type "0" passes hot = "1", type "1" passes _new = "1", and any other value passes
            // null for both. So at most one of the two filters is set.
            string hot = (this.type == "0") ? "1" : null;
            string _new = (this.type == "1") ? "1" : null;
            if (this.Request.QueryString["styleID"] != null)
            {
                // A "styleID" query value replaces the CurrentStyle set from markup.
                this.CurrentStyle = this.Request.QueryString["styleID"].ToString();
            }

            if (this.Request.QueryString["pageSize"] != null)
            {
                int requestedPageSize;
                // Only a positive integer is taken. "0", "-5" or "abc" leave the earlier page size
                // in place.
                if (int.TryParse(this.Request.QueryString["pageSize"], out requestedPageSize) && requestedPageSize > 0)
                {
                    this.pageSize = requestedPageSize;
                }
            }
            // A null DataSource on the result is the signal for "no goods"; it sends control to
            // the else branch.
            PageDataSource products2 = products.SearchGoods(-1, null, _new,hot, -1d, -1d, null,null, this.pageSize, this.CurrentPage);
            if (products2.DataSource != null)
            {
                if (this.Paging != null)
                    this.Paging.Controls.AddAt(0, Pagination.Paging(this.HaveDropDownList, this.HaveGo));
                Pagination pagin = new Pagination();
                pagin.PageSize = this.pageSize;
                pagin.PageNumber = this.showCount;
                if (this.CurrentStyle != null && this.CurrentStyle != "-1")
                {
                    // The "$Page$" placeholder in these templates stands for the page number in
                    // each paging link.
                    this.url = this.GetPageNameTemplateByStyle(this.type, this.CurrentStyle, this.pageSize.ToString());
                }
                else
                {
                    this.url = this.GetPageNameTemplate(this.type);
                }
                if (this.GoodsListPlaceHolder != null)
                {
                    pagin.HaveDropDownList = this.HaveDropDownList;
                    pagin.HaveGo = this.HaveGo;
                }
                // Each list control present in the template is bound separately with the same data
                // and URL, so a template may hold more than one.
                if (this.GoodsList != null)
                    pagin.RepeaterDataBind(this.GoodsList, products2, this.Paging, this.url);
                if (this.GoodsRepeater != null)
                    pagin.RepeaterDataBind(this.GoodsRepeater, products2, this.Paging, this.url);
                if (this.GoodsDataList != null)
                    pagin.RepeaterDataBind(this.GoodsDataList, products2, this.Paging, this.url);
                if (this.GoodsListPlaceHolder != null)
                {
                    // With no "styleID" the index is 0. An out-of-range value such as "5" with two
                    // entries also falls back to index 0.
                    string styleID = (this.Request.QueryString["styleID"] == null) ? "0" : this.Request.QueryString["styleID"];
                    // The loaded GoodsCommList does its own binding. Every setting below must be
                    // assigned before DataBind, which reads them at once.
                    GoodsCommList list = (GoodsCommList)LoadControl(this.goodsListStyles[GetStyleIndex(styleID, this.goodsListStyles.Length)]);
                    list.Pagin = pagin;
                    list.ShowModes = this.ShowModes;
                    list.ShowMode = this.showModes[GetStyleIndex(styleID, this.showModes.Length)];
                    list.TitleLength = TitleLength;
                    list.BigImageMaxWidth = BigImageMaxWidth;
                    list.FrontCount = FrontCount;
                    list.FrontShowMode = FrontShowMode;
                    list.IntroTextCount = IntroTextCount;
                    list.IsBigImage = IsBigImage;
                    list.SubTextCount = SubTextCount;
                    list.PageSize = this.pageSize;
                    list.ShowCount = this.ShowCount;
                    list.CurrentStyle = this.CurrentStyle;
                    // IsType = true with IsSearch = false makes GoodsCommList build its paging
                    // links with GetGoodsCenterLink and TypeID.
                    list.IsType = true;
                    list.IsSearch = false;
                    list.TypeID = this.type;
                    list.HaveDropDownList = this.HaveDropDownList;
                    list.HaveGo = this.HaveGo;
                    list.DataSource = products2;
                    list.DataBind();
                    this.GoodsListPlaceHolder.Controls.Add(list);
                }
                if (this.switchGoodsListStyle != null)
                {
                    // "$sId$" is left in the URL for the style switcher to substitute. The current
                    // page and page size are fixed in it.
                    this.switchGoodsListStyle.SetNavigationUrls(UrlLink.GetGoodsCenterLink(this.type, pagin.CurrentPage.ToString(), "$sId$", this.pageSize.ToString()));
                }
                if (this.switchGoodsListPage != null)
                {
                    // Here the style is fixed and "$pageSize$" is left for the page-size switcher
                    // to substitute.
                    this.switchGoodsListPage.SetNavigationUrls(UrlLink.GetGoodsCenterLink(this.type, pagin.CurrentPage.ToString(), this.CurrentStyle, "$pageSize$"));
                }
            }
            else
            {
                // Missing panels are skipped here. NoGoods is passed to BinderLiteral as it is.
                if (this.InexistenceGoods != null)
                    this.InexistenceGoods.Visible = true;
                if (this.CurrentGoods != null)
                    this.CurrentGoods.Visible = false;
                this.BinderLiteral(this.NoGoods, base.Language.GoodsList_NoGoods);
            }
        }

        /// <summary>
        /// Returns styleID as an index only when it parses and lies in [0, count). For count = 2:
        /// "1" gives 1, while "2", "-1" or "x" give 0.
        /// </summary>
        private static int GetStyleIndex(string styleID, int count)
        {
            int styleIndex;
            if (int.TryParse(styleID, out styleIndex) && styleIndex >= 0 && styleIndex < count)
            {
                return styleIndex;
            }
            return 0;
        }

        /// <summary>
        /// Maps the type to a center link with the "$Page$" placeholder. Any type other than "0" or
        /// "1", including null, passes null.
        /// </summary>
        private string GetPageNameTemplate(string pageType)
        {
            string header;
            switch (pageType)
            {
                case "0":
                    header = UrlLink.GetGoodsCenterLink("0", "$Page$");
                    break;

                case "1":
                    header = UrlLink.GetGoodsCenterLink("1", "$Page$");
                    break;

                default:
                    header = UrlLink.GetGoodsCenterLink(null, "$Page$");
                    break;
            }
            return header;
        }

        /// <summary>
        /// Same mapping as GetPageNameTemplate, but it also puts the style id and page size into
        /// each paging link.
        /// </summary>
        private string GetPageNameTemplateByStyle(string pageType, string _styleId, string _pageSize)
        {
            string header;
            switch (pageType)
            {
                case "0":
                    header = UrlLink.GetGoodsCenterLink("0", "$Page$", _styleId, _pageSize);
                    break;

                case "1":
                    header = UrlLink.GetGoodsCenterLink("1", "$Page$", _styleId, _pageSize);
                    break;

                default:
                    header = UrlLink.GetGoodsCenterLink(null, "$Page$", _styleId, _pageSize);
                    break;
            }
            return header;
        }

        protected override void OnInit(EventArgs e)
        {
            // InitializeComponent runs before base.OnInit, so the item handlers are attached
            // before any binding in Page_Load.
            this.InitializeComponent();
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The values are written to the shared skin object, not to a local copy, so anything
            // that reads PageNumberStyle later sees them.
            CYVORIASkin.Current.PageNumberStyle.HaveDropDownList = this.HaveDropDownList;
            CYVORIASkin.Current.PageNumberStyle.HaveGo = this.HaveGo;
            this.InitData();
        }

        /// <summary>
        /// Only list controls present in the template get a handler. GoodsList and GoodsRepeater
        /// share GoodsList_ItemDataBound.
        /// </summary>
        private void InitializeComponent()
        {
            if (this.GoodsList != null)
                this.GoodsList.ItemDataBound += new RepeaterItemEventHandler(this.GoodsList_ItemDataBound);
            if (this.GoodsRepeater != null)
                this.GoodsRepeater.ItemDataBound += new RepeaterItemEventHandler(this.GoodsList_ItemDataBound);
            if (this.GoodsDataList != null)
                this.GoodsDataList.ItemDataBound += new DataListItemEventHandler(this.GoodsDataList_ItemDataBound);
        }

        public int ListCount
        {
            get
            {
                return 1;
            }
            set
            {
            }
        }

        /// <summary>
        /// Shares its backing field with SubTextCount, so setting either one changes both.
        /// </summary>
        public int TitleLength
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

        public int IntroTextCount
        {
            set
            {
                this.introTextCount = value;
            }
            get
            {
                return this.introTextCount;
            }
        }

        /// <summary>
        /// Write-only. 0 leaves the default of 3 to InitData.
        /// </summary>
        public int PageSize
        {
            set
            {
                this.pageSize = value;
            }
        }

        /// <summary>
        /// Writes the same field as ShowCount and ShowPageCount. 0 lets InitData use the skin's
        /// PageShowCount.
        /// </summary>
        public int PageShowCount
        {
            set
            {
                this.showCount = value;
            }
        }

        /// <summary>
        /// An empty string falls back to "AGood.ascx". A null value is stored as null.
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
                if (this.showMode == "")
                {
                    this.showMode = "AGood.ascx";
                }
            }
        }

        /// <summary>
        /// Case-insensitive. "yes" or "true" sets true, any other text sets false, and null throws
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
                this.showBigImage = ((value.ToLower() == "yes") || (value.ToLower() == "true")) ? true : false;
            }
        }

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
        /// Split on "|": "A.ascx|B.ascx" gives two entries, indexed by styleID. The getter joins
        /// them back the same way.
        /// </summary>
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

        /// <summary>
        /// Parsed like ShowModes. Each entry must be a control whose type is GoodsCommList, or the
        /// cast in InitData throws.
        /// </summary>
        public string GoodsListStyles
        {
            get
            {
                return string.Join("|", this.goodsListStyles);
            }
            set
            {
                this.goodsListStyles = value.Split(new char[] { '|' });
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
        /// Alias of ShowCount.
        /// </summary>
        public int ShowPageCount
        {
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
        /// Passed on to GoodsCommList, which uses it for the first FrontCount items only.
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
        /// Applied to the skin's PageNumberStyle in Page_Load, to the Pagination.Paging call and,
        /// when the placeholder path is used, to the pager and GoodsCommList.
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
