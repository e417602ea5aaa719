/*
 * Runs a product search from the query string and renders the matching page of goods. Results go
 * through a list control chosen by the skin and through optional repeater or data-list templates.
 * Page_Load pushes the pager flags into the current skin, then InitData splits the compact keys
 * parameter, chooses the page size and calls AdvancedSearch. AdvancedSearch reads either the
 * separate parameters or the eight keys fields and queries Product.SearchGoods. On a hit it
 * re-encodes the criteria as a keys string, so paging, style and page-size links repeat the same
 * search. The item-bound handlers either hand each row to an AGood user control or fill named
 * template controls directly.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using TalleLor.Components.Business;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Configs;
using TalleLor.Components.Utility;

namespace TalleLor.Web.Skin
{
    /// <summary>
    /// 查询结果页面商品显示控件
    /// </summary>
    public class SearchListRight : CalveLiaControl, ILinkStyle, IPagerStyle, IGoodsListFullPage
    {
        protected System.Web.UI.WebControls.PlaceHolder GoodsListPlaceHolder;
        protected System.Web.UI.WebControls.Repeater GoodsList;
        protected System.Web.UI.WebControls.DataList GoodsDataList;
        protected System.Web.UI.WebControls.Panel CurrentGoods;
        protected System.Web.UI.WebControls.Literal NoFound;
        protected System.Web.UI.WebControls.Panel InexistenceGoods;
        protected System.Web.UI.WebControls.Literal KeyWord;
        protected System.Web.UI.WebControls.Literal TotalResult;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentPageIndex;
        protected System.Web.UI.WebControls.Panel Paging;
        protected SwitchGoodsListStyle switchGoodsListStyle;
        protected SwitchGoodsListPage switchGoodsListPage;

        //搜索关键字
        private string key;
        //分页链接
        private string url;
        //商品类别
        private int id;

        /// <summary>
        /// Zero means unset: InitData replaces 0 with 12 for subTextCount and with 3 for showCount,
        /// and it always overwrites pageSize.
        /// </summary>
        private int subTextCount = 0;
        private int showCount = 0;
        private int pageSize = 0;

        //搜索管理器
        private Product g = null;

        //url组成字符串
        string[] _keys = new string[] { "" };

        //临时搜索关键字
        string key_tmp = null;

        //指定现实模式的控件
        private string showMode = "agood.ascx";
        //指定使用大图的模式
        private bool showBigImage = false;

        //简介个数
        private int introTextCount = 50;

        //指定显示模式
        private string[] showModes = { "AGood.ascx" };
        //指定列表样式
        private string[] goodsListStyles = { "goodsList.ascx" };

        //当前样式
        private string currentStyle = "0";

        //大图最大宽度
        private int bigImageMaxWidth = 0;
        //前部分显示模式
        private string frontShowMode = "AGood.ascx";

        //前几显示模式数量
        private int frontCount = 0;

        /// <summary>
        /// Copied into the current skin's page-number style in Page_Load and passed to each
        /// Pagination.Paging call and to the list control.
        /// </summary>
        private bool haveDropDownList = true;
        private bool haveGo = true;


        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The skin's pager flags are set before InitData, so the pager built during the search
            // sees them.
            CYVORIASkin.Current.PageNumberStyle.HaveDropDownList = this.HaveDropDownList;
            CYVORIASkin.Current.PageNumberStyle.HaveGo = this.HaveGo;

            InitData();
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitData()
        {
            // Markup can set these through SubTextCount/TitleLength and ShowCount/ShowPageCount; a
            // value of 0 falls back to 12 and 3.
            if (subTextCount == 0) subTextCount = 12;
            if (showCount == 0) showCount = 3;

            if (Request.QueryString["keys"] != null && Request.QueryString["keys"] != "")
            {
                // keys packs id_key_score_amount_min_max_showType_orderStyle, the same order
                // AdvancedSearch writes it in.
                this._keys = Request.QueryString["keys"].Split('_');
                // A keyword containing underscores splits into extra parts. The first part and the
                // last six are fixed, so everything between them is rejoined as the keyword. For
                // 5_red_shoe_r_a_-1_100_s_e (nine parts), parts 1 and 2 rejoin as red_shoe, and r,
                // a, -1, 100, s, e fill slots 2 to 7.
                if (this._keys.Length > 8)
                {
                    string[] parts = this._keys;
                    this._keys = new string[8];
                    this._keys[0] = parts[0];
                    this._keys[1] = String.Join("_", parts, 1, parts.Length - 7);
                    Array.Copy(parts, parts.Length - 6, this._keys, 2, 6);
                }
                key_tmp = _keys[1];
            }
            // An explicit key parameter takes precedence over the keyword inside keys.
            if (Request.QueryString["key"] != null)
                key_tmp = Request.QueryString["key"];

            if (Request.QueryString["styleID"] != null)
                this.CurrentStyle = Request.QueryString["styleID"].ToString();

            if (Request.QueryString["pageSize"] != null)
            {
                // A pageSize that GetID turns into a value below 1 falls back to 5. Without the
                // parameter, the configured search count per page is used.
                pageSize = Utils.GetID(Request.QueryString["pageSize"]);
                if (pageSize < 1)
                    pageSize = 5;
            }
            else
            {
                IndexConfig global = new IndexConfig();
                pageSize = global.SearchCountPerPage;
            }

            AdvancedSearch();
        }

        /// <summary>
        /// 当前页
        /// </summary>
        public int CurrentPage
        {
            // Read from the request on each access rather than stored.
            get
            {
                return Utils.GetPageIndex();
            }
        }

        #region 新增搜索

        /// <summary>
        /// 高级搜索
        /// </summary>
        private void AdvancedSearch()
        {
            // Criteria come from one of two sources: the separate parameters when keys is absent,
            // otherwise the eight keys fields. exs supplies extra attribute filters in both cases.
            g = new Product();

            string score;
            string amount;
            long minPrice;
            long maxPrice;
            string showType;
            string orderStyle;

            string exs = Request.QueryString["exs"];
            Hashtable ht = null;


            if (Request.QueryString["keys"] == null)
            {
                // Only this branch passes the keyword through GetFilterSql; the keys branch takes
                // field 1 as split.
                key = Utils.GetFilterSql(Request.QueryString["key"]);
                id = Convert.ToInt32(Request.QueryString["gc"]);
                score = Request.QueryString["r"];
                amount = Request.QueryString["a"];
                // A missing or non-numeric mi or mx becomes -1.
                if (Request.QueryString["mi"] != null)
                {
                    if (!long.TryParse(Request.QueryString["mi"], out minPrice))
                        minPrice = -1;
                }
                else
                {
                    minPrice = -1;
                }

                if (Request.QueryString["mx"] != null)
                {
                    if (!long.TryParse(Request.QueryString["mx"], out maxPrice))
                        maxPrice = -1;
                }
                else
                {
                    maxPrice = -1;
                }

                if (Request.QueryString["s"] != null)
                {
                    showType = Request.QueryString["s"];
                }
                else
                {
                    showType = null;
                }

                if (Request.QueryString["e"] != null)
                {
                    orderStyle = Request.QueryString["e"];
                }
                else
                {
                    orderStyle = null;
                }

                // exs holds name_value pairs, so color_red_size_L becomes {color: red, size: L}.
                // An odd part count leaves ht null, and it later becomes an empty table.
                if (exs != null)
                {
                    string[] htStrs = exs.Split('_');
                    if (Utils.IsEven(htStrs.Length))
                    {
                        ht = new Hashtable();

                        for (int index = 0; index < htStrs.Length; index += 2)
                        {
                            ht[htStrs[index]] = htStrs[index + 1];
                        }
                    }

                }
            }
            else
            {
                id = Convert.ToInt32(_keys[0]);
                key = _keys[1];
                score = _keys[2];
                amount = _keys[3];
                // Convert.ToInt64 throws FormatException on non-numeric text, so these two fields
                // have no -1 fallback.
                minPrice = Convert.ToInt64(this._keys[4]);
                maxPrice = Convert.ToInt64(this._keys[5]);
                showType = _keys[6];
                orderStyle = _keys[7];

                if (exs == null)
                {
                    exs = Request.QueryString["exs"];
                }

                if (exs != null)
                {
                    string[] htStrs = exs.Split('_');
                    if (Utils.IsEven(htStrs.Length))
                    {

                        ht = new Hashtable();
                        for (int index = 0; index < htStrs.Length; index += 2)
                        {
                            ht[htStrs[index]] = htStrs[index + 1];
                        }
                    }

                }
            }


            // SearchGoods always receives a table, which is empty when exs was absent or had an
            // odd part count.
            if (ht == null)
            {
                ht = new Hashtable();
            }


            // PageSize and CurrentPage select which page of results is fetched.
            PageDataSource pds = g.SearchGoods(id, key, score, amount, minPrice, maxPrice, showType, orderStyle, ht, this.PageSize, CurrentPage);


            // A null data source or zero rows falls through to the not-found branch below.
            if (pds.DataSource != null && pds.DataSource.Rows.Count > 0)
            {
                BinderLiteral(KeyWord, HttpUtility.HtmlEncode(key));
                BinderLiteral(TotalResult, pds.RecordCount.ToString());


                // Re-encodes the criteria in the field order InitData expects, so a link built
                // from it splits back into the same eight _keys fields.
                StringBuilder keys = new StringBuilder();
                keys.Append(id.ToString());
                keys.Append('_');
                keys.Append(key);
                keys.Append('_');
                keys.Append(score);
                keys.Append('_');
                keys.Append(amount);
                keys.Append('_');
                keys.Append(minPrice.ToString());
                keys.Append('_');
                keys.Append(maxPrice.ToString());
                keys.Append('_');
                keys.Append(showType);
                keys.Append('_');
                keys.Append(orderStyle);

                // The literal $Page$ takes the page slot of this link, and the same url is given
                // to every RepeaterDataBind call.
                url = UrlLink.GetSearchListLink("$Page$", this.CurrentStyle, this.pageSize.ToString(), keys.ToString(), exs);


                Pagination pagin = new Pagination();


                // The list control and its pager are built only when the skin has the placeholder.
                if (GoodsListPlaceHolder != null)
                {
                    if (Paging != null)
                        Paging.Controls.AddAt(0, Pagination.Paging(this.HaveDropDownList, this.HaveGo));

                    pagin.PageSize = this.pageSize;
                    pagin.PageNumber = this.showCount;
                    pagin.RepeaterDataBind(GoodsList, pds, Paging, url);

                    // styleID, default 0, is converted to an index into both goodsListStyles and
                    // showModes, so it must be in range for both arrays.
                    string sID = Request.QueryString["styleID"] == null ? "0" : Request.QueryString["styleID"];
                    GoodsCommList list = (GoodsCommList)LoadControl(goodsListStyles[Convert.ToInt32(sID)]);

                    // The list receives the same Pagination, data source and keys string, so its
                    // own links can rebuild this search.
                    list.Pagin = pagin;

                    list.ShowModes = this.ShowModes;
                    list.ShowMode = showModes[Convert.ToInt32(sID)];

                    list.TitleLength = this.TitleLength;
                    list.BigImageMaxWidth = this.BigImageMaxWidth;
                    list.FrontCount = this.FrontCount;
                    list.FrontShowMode = this.FrontShowMode;
                    list.IntroTextCount = this.IntroTextCount;
                    list.IsBigImage = this.IsBigImage;
                    list.SubTextCount = this.SubTextCount;
                    list.PageSize = this.pageSize;
                    list.ShowCount = this.ShowCount;
                    list.CurrentStyle = this.CurrentStyle;
                    list.TypeID = null;
                    list.IsSearch = true;
                    list.Keys = keys.ToString();
                    list.ExKey = Request.QueryString["exs"];
                    list.HaveDropDownList = this.HaveDropDownList;
                    list.HaveGo = this.HaveGo;

                    list.DataSource = pds;
                    list.DataBind();
                    GoodsListPlaceHolder.Controls.Add(list);
                }
                if (switchGoodsListStyle != null)
                {
                    // $sId$ fills the style slot, so the switcher can build a link for each style
                    // while keeping the page, page size and criteria.
                    switchGoodsListStyle.SetNavigationUrls(UrlLink.GetSearchListLink(pagin.CurrentPage.ToString(), "$sId$", pageSize.ToString(), keys.ToString(), exs));
                }
                if (switchGoodsListPage != null)
                {
                    // $pageSize$ fills the page-size slot in the same way, keeping the page and
                    // style.
                    switchGoodsListPage.SetNavigationUrls(UrlLink.GetSearchListLink(pagin.CurrentPage.ToString(), this.CurrentStyle, "$pageSize$", keys.ToString(), exs));
                }

                // Each template list is bound only if the skin contains it, because BindData
                // returns at once for a null control.
                BindData(GoodsList, pds);
                BindData(GoodsDataList, pds);
            }
            else
            {
                // Each not-found control is touched only if present; NoFound shows the
                // HTML-encoded keyword.
                if (InexistenceGoods != null)
                {
                    InexistenceGoods.Visible = true;
                }
                if (CurrentGoods != null)
                {
                    CurrentGoods.Visible = false;
                }
                if (NoFound != null)
                {
                    NoFound.Text = HttpUtility.HtmlEncode(key);
                }
            }
        }

        #endregion 新增搜索

        #region 使用老的搜索

        /// <summary>
        /// Searches by keyword and class only. The other criteria stay null or -1, so the keys
        /// string keeps eight slots with empty parts. For id 5 and keyword red it builds
        /// 5_red___-1_-1__, which splits back into eight fields.
        /// </summary>
        private void Search()
        {
            g = new Product();

            string score = null;
            string amount = null;
            long minPrice = -1;
            long maxPrice = -1;
            string showType = null;
            string orderStyle = null;
            string exs = null;

            // key_tmp is the key parameter when present, otherwise keys field 1.
            key = Utils.GetFilterSql(key_tmp);

            // gc wins over keys field 0 for the class id.
            if (Request.QueryString["gc"] != null)
            {
                id = Convert.ToInt32(Request.QueryString["gc"]);
            }
            else
            {
                id = Convert.ToInt32(_keys[0]);
            }



            PageDataSource pds = g.SearchGoods(id, key, this.pageSize, CurrentPage);

            if (pds.DataSource != null && pds.DataSource.Rows.Count > 0)
            {
                BinderLiteral(KeyWord, HttpUtility.HtmlEncode(key));
                BinderLiteral(TotalResult, pds.RecordCount.ToString());

                StringBuilder keys = new StringBuilder();
                keys.Append(id.ToString());
                keys.Append('_');
                keys.Append(key);
                keys.Append('_');
                keys.Append(score);
                keys.Append('_');
                keys.Append(amount);
                keys.Append('_');
                keys.Append(minPrice.ToString());
                keys.Append('_');
                keys.Append(maxPrice.ToString());
                keys.Append('_');
                keys.Append(showType);
                keys.Append('_');
                keys.Append(orderStyle);

                if (Paging != null)
                    Paging.Controls.AddAt(0, Pagination.Paging(this.HaveDropDownList, this.HaveGo));


                Pagination pagin = new Pagination();
                pagin.PageSize = this.pageSize;
                pagin.PageNumber = this.showCount;

                // exs stays null in this path, so the paging and switcher links carry no exs
                // value.
                url = UrlLink.GetSearchListLink("$Page$", this.CurrentStyle, this.pageSize.ToString(), keys.ToString(), exs);

                if (GoodsListPlaceHolder != null)
                {
                    string sID = Request.QueryString["styleID"] == null ? "0" : Request.QueryString["styleID"];
                    GoodsCommList list = (GoodsCommList)LoadControl(goodsListStyles[Convert.ToInt32(sID)]);
                    list.Pagin = pagin;

                    list.ShowModes = this.ShowModes;
                    list.ShowMode = showModes[Convert.ToInt32(sID)];

                    list.TitleLength = this.TitleLength;
                    list.BigImageMaxWidth = this.BigImageMaxWidth;
                    list.FrontCount = this.FrontCount;
                    list.FrontShowMode = this.FrontShowMode;
                    list.IntroTextCount = this.IntroTextCount;
                    list.IsBigImage = this.IsBigImage;
                    list.SubTextCount = this.SubTextCount;
                    list.PageSize = this.pageSize;
                    list.ShowCount = this.ShowCount;
                    list.CurrentStyle = this.CurrentStyle;
                    list.TypeID = null;
                    list.IsSearch = true;
                    list.Keys = keys.ToString();
                    list.ExKey = Request.QueryString["exs"];
                    list.HaveDropDownList = this.HaveDropDownList;
                    list.HaveGo = this.HaveGo;
                    list.DataSource = pds;
                    list.DataBind();
                    GoodsListPlaceHolder.Controls.Add(list);
                }
                if (switchGoodsListStyle != null)
                {
                    switchGoodsListStyle.SetNavigationUrls(UrlLink.GetSearchListLink(pagin.CurrentPage.ToString(), "$sId$", pageSize.ToString(), keys.ToString(), exs));
                }
                if (switchGoodsListPage != null)
                {
                    switchGoodsListPage.SetNavigationUrls(UrlLink.GetSearchListLink(pagin.CurrentPage.ToString(), this.CurrentStyle, "$pageSize$", keys.ToString(), exs));
                }
            }
            else
            {
                if (InexistenceGoods != null)
                {
                    InexistenceGoods.Visible = true;
                }
                if (CurrentGoods != null)
                {
                    CurrentGoods.Visible = false;
                }
                if (NoFound != null)
                {
                    NoFound.Text = HttpUtility.HtmlEncode(key);
                }
            }
        }
        #endregion

        #region 绑定数据
        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindData(Repeater rp, PageDataSource pds)
        {
            // Each call inserts a new pager from Pagination.Paging() at the start of Paging and
            // binds rp through a fresh Pagination using url. url must therefore be set before the
            // call, as AdvancedSearch does.
            if (rp == null)
                return;

            Paging.Controls.AddAt(0, Pagination.Paging());

            Pagination pagin = new Pagination();
            pagin.PageSize = this.PageSize;
            pagin.PageNumber = showCount;

            pagin.RepeaterDataBind(rp, pds, Paging, url);
        }

        /// <summary>
        /// Same steps as the Repeater overload, for a DataList.
        /// </summary>
        private void BindData(DataList rp, PageDataSource pds)
        {
            if (rp == null)
                return;

            Paging.Controls.AddAt(0, Pagination.Paging());

            Pagination pagin = new Pagination();
            pagin.PageSize = this.PageSize;
            pagin.PageNumber = showCount;

            pagin.RepeaterDataBind(rp, pds, Paging, url);
        }

        #endregion

        /// <summary>
        /// Handlers are attached during Init, before Page_Load binds the lists, so ItemDataBound
        /// fires for every row.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            if (GoodsList != null)
                GoodsList.ItemDataBound += new RepeaterItemEventHandler(this.GoodsList_ItemDataBound);
            if (GoodsDataList != null)
                GoodsDataList.ItemDataBound += new DataListItemEventHandler(this.GoodsDataList_ItemDataBound);
        }

        /// <summary>
        /// Repeater 商品项绑定
        /// </summary>
        private void GoodsList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only item and alternating rows carry a DataRowView; header, footer and separator
            // rows are skipped.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                drv = (DataRowView)e.Item.DataItem;
                Panel goodsPanel = (Panel)e.Item.FindControl("AGoods");
                // A template without an AGoods panel is filled field by field. A template with the
                // panel hands the whole row to the showMode control.
                if (goodsPanel == null)
                {
                    Product product = new Product(drv);

                    // GoodsClass gets the category path of ClassID1; each Binder helper receives
                    // whatever FindControl returned.
                    Literal literal = (Literal)e.Item.FindControl("GoodsClass");
                    BinderLiteral(literal, Category.GetClassPath(Convert.ToInt32(drv["ClassID1"]), true));
                    literal = (Literal)e.Item.FindControl("GoodsNumber");
                    BinderLiteral(literal, drv["GoodsNumber"].ToString());
                    literal = (Literal)e.Item.FindControl("MemberPrice");
                    BinderLiteral(literal, Utils.GetMoneyString(drv["MemberPrice"].ToString()));

                    HtmlAnchor anchor = (HtmlAnchor)e.Item.FindControl("GoodLink");
                    BinderHtmlAnchor(anchor, true, "../../" + UrlLink.GetProductLink(drv["GoodsID"].ToString()), drv["GoodsName"].ToString());
                    anchor = (HtmlAnchor)e.Item.FindControl("GoodName");
                    BinderHtmlAnchor(anchor, drv["GoodsName"].ToString(), "../../" + UrlLink.GetProductLink(drv["GoodsID"].ToString()), subTextCount, true);
                    anchor = (HtmlAnchor)e.Item.FindControl("Buy");
                    BinderHtmlAnchor(anchor, "../../" + UrlLink.GetShopCartLink(drv["GoodsID"].ToString()));

                    // When ProcessLackGoods is "1", the Buy anchor also gets the out-of-stock
                    // confirmation.
                    OtherConfig otherConfig = new OtherConfig();
                    if (otherConfig.ProcessLackGoods == "1")
                    {
                        BinderHtmlAnchorConfirmLackGoods(anchor);
                    }

                    HtmlImage image = (HtmlImage)e.Item.FindControl("GoodImg");
                    string imageUrl;
                    // An empty SmallImgUrl gives the default picture. Otherwise the first entry of
                    // product.SmallImages is used, prefixed with ../../ like the other links.
                    if (drv["SmallImgUrl"].ToString() != "")
                    {
                        imageUrl = "../../" + product.SmallImages[0];
                    }
                    else
                    {
                        imageUrl = "Images/Default_Pic_Small.gif";
                    }
                    BinderHtmlImage(image, imageUrl);

                    anchor = (HtmlAnchor)e.Item.FindControl("Favorite");
                    // The markup's onclick for Favorite must contain $GoodsURL$ and $GoodsName$.
                    // These are replaced with the favorite link built from the absolute product
                    // URL and with the goods name.
                    string goodsUrl = Utils.GetSiteUrlAndPath(Request.Url.Host) + UrlLink.GetProductLink(drv["GoodsID"].ToString());
                    anchor.HRef = "../../" + UrlLink.GetProductLink(drv["GoodsID"].ToString());
                    anchor.Attributes["onclick"] = anchor.Attributes["onclick"].Replace("$GoodsURL$", UrlLink.GetGoodsFavoriteLink(Convert.ToInt32(drv["GoodsID"]), goodsUrl)).Replace("$GoodsName$", drv["GoodsName"].ToString());
                }
                else
                {
                    // showMode names the .ascx loaded for each row; IsBigImage is set before
                    // LoadGoodsInfo and the text counts after it.
                    AGood good = (AGood)LoadControl(showMode);
                    good.IsBigImage = showBigImage;
                    good.LoadGoodsInfo(drv);
                    good.IntroTextCount = this.IntroTextCount;
                    good.SubTextCount = subTextCount;
                    goodsPanel.Controls.Add(good);
                }
            }
        }

        /// <summary>
        /// DataList 商品项绑定
        /// </summary>
        private void GoodsDataList_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            // Same row handling as GoodsList_ItemDataBound, for the DataList template.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                drv = (DataRowView)e.Item.DataItem;
                Panel goodsPanel = (Panel)e.Item.FindControl("AGoods");
                if (goodsPanel == null)
                {
                    Product product = new Product(drv);

                    Literal literal = (Literal)e.Item.FindControl("GoodsClass");
                    BinderLiteral(literal, Category.GetClassPath(Convert.ToInt32(drv["ClassID1"]), true));
                    literal = (Literal)e.Item.FindControl("GoodsNumber");
                    BinderLiteral(literal, drv["GoodsNumber"].ToString());
                    literal = (Literal)e.Item.FindControl("MemberPrice");
                    BinderLiteral(literal, Utils.GetMoneyString(drv["MemberPrice"].ToString()));

                    HtmlAnchor anchor = (HtmlAnchor)e.Item.FindControl("GoodLink");
                    BinderHtmlAnchor(anchor, true, "../../" + UrlLink.GetProductLink(drv["GoodsID"].ToString()), drv["GoodsName"].ToString());
                    anchor = (HtmlAnchor)e.Item.FindControl("GoodName");
                    BinderHtmlAnchor(anchor, drv["GoodsName"].ToString(), "../../" + UrlLink.GetProductLink(drv["GoodsID"].ToString()), subTextCount, true);
                    anchor = (HtmlAnchor)e.Item.FindControl("Buy");
                    BinderHtmlAnchor(anchor, "../../" + UrlLink.GetShopCartLink(drv["GoodsID"].ToString()));

                    OtherConfig otherConfig = new OtherConfig();
                    if (otherConfig.ProcessLackGoods == "1")
                    {
                        BinderHtmlAnchorConfirmLackGoods(anchor);
                    }

                    HtmlImage image = (HtmlImage)e.Item.FindControl("GoodImg");
                    string imageUrl;
                    if (drv["SmallImgUrl"].ToString() != "")
                    {
                        imageUrl = "../../" + product.SmallImages[0];
                    }
                    else
                    {
                        imageUrl = "Images/Default_Pic_Small.gif";
                    }
                    BinderHtmlImage(image, imageUrl);

                    anchor = (HtmlAnchor)e.Item.FindControl("Favorite");
                    string goodsUrl = Utils.GetSiteUrlAndPath(Request.Url.Host) + UrlLink.GetProductLink(drv["GoodsID"].ToString());
                    anchor.HRef = "../../" + UrlLink.GetProductLink(drv["GoodsID"].ToString());
                    anchor.Attributes["onclick"] = anchor.Attributes["onclick"].Replace("$GoodsURL$", UrlLink.GetGoodsFavoriteLink(Convert.ToInt32(drv["GoodsID"]), goodsUrl)).Replace("$GoodsName$", drv["GoodsName"].ToString());
                }
                else
                {
                    AGood good = (AGood)LoadControl(showMode);
                    good.IsBigImage = showBigImage;
                    good.LoadGoodsInfo(drv);
                    good.IntroTextCount = this.IntroTextCount;
                    good.SubTextCount = subTextCount;
                    goodsPanel.Controls.Add(good);
                }
            }
        }
    
        #region 相关 子控件 数据加载

        public int SubTextCount
        {
            set { this.subTextCount = value; }
            get { return this.subTextCount; }
        }

        /// <summary>
        /// Another name for SubTextCount; both read and write subTextCount.
        /// </summary>
        public int TitleLength
        {
            set { SubTextCount = value; }
            get { return this.SubTextCount; }
        }

        public int ShowCount
        {
            set { this.showCount = value; }
            get { return this.showCount; }
        }

        /// <summary>
        /// Another name for ShowCount.
        /// </summary>
        public int ShowPageCount
        {
            get { return ShowCount; }
            set { ShowCount = value; }
        }

        public int PageSize
        {
            get { return this.pageSize; }
            set { this.pageSize = value; }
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
        /// Case-insensitive: "yes" sets showBigImage, and any other text clears it.
        /// </summary>
        public string ShowBigImage
        {
            get
            {
                return showBigImage ? "yes" : "no";
            }
            set
            {
                showBigImage = value.ToLower() == "yes" ? true : false;
            }
        }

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


        /// <summary>
        /// Pipe-separated, so "A.ascx|B.ascx" becomes two entries, for styleID 0 and 1.
        /// </summary>
        public string ShowModes
        {
            get { return String.Join("|", showModes); }
            set { this.showModes = value.Split('|'); }
        }
        /// <summary>
        /// 列表样式模式
        /// </summary>
        public string GoodsListStyles
        {
            // Entry n is loaded as the list control when styleID is n.
            get { return string.Join("|", goodsListStyles); }
            set { this.goodsListStyles = value.Split('|'); }
        }

        /// <summary>
        /// 当前样式
        /// </summary>
        public string CurrentStyle
        {
            // Defaults to "0". InitData overwrites it with styleID when present, and it fills the
            // style slot of paging and page-size links.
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
        /// 大图最大的宽度
        /// </summary>
        public int BigImageMaxWidth
        {
            get
            {
                return this.bigImageMaxWidth;
            }
            set
            {
                this.bigImageMaxWidth = value;
            }
        }

        /// <summary>
        /// 前部分显示模式
        /// </summary>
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
        /// 前部分数量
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

        /// <summary>
        /// Read in Page_Load, so it must be set declaratively or before the load phase.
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

        #endregion
    }
}
