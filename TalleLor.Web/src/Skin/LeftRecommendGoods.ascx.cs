/*
 * Lists recommended goods in a side panel whose output is cached for 300 seconds and shared across
 * pages. InitData fetches the goods, binds them to each of GoodList, GoodsRepeater and
 * GoodsDataList that the skin declares, then sets the RSS link. For each data row, the item
 * handlers either load a display control into an AGood panel, using FrontShowMode for the first
 * FrontCount rows and ShowMode after that, or fill a name link and an optional image directly.
 * Footers show a no-goods message when nothing was bound.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;


namespace TalleLor.Web.Skin
{
   
	[System.Web.UI.PartialCaching(300, null, null, null, true)]
	public partial class LeftRecommendGoods : CalveLiaControl, ILinkStyle, IGoodsList, IListData
	{
       protected System.Web.UI.WebControls.HyperLink GoodsImg;
       protected System.Web.UI.WebControls.Repeater GoodsRepeater;
       protected System.Web.UI.WebControls.DataList GoodsDataList;
       protected HyperLink RecommendGoodsLink;
        #region 定义默认值
        /// <summary>
        /// frontShowMode and showMode default to the same file, so with no settings every row uses
        /// AGood.ascx.
        /// </summary>
        private string frontShowMode = "AGood.ascx";
	    private bool isBigImage = false;
		private int bigImageMaxWidth = 0;
		private int frontCount = 1;
		private string showMode = "AGood.ascx";
		private int introTextCount = 20;
		private int goodsCount = 0;
		private bool showImg = false;
		/// <summary>
		/// Caps the goods name length and is shared by SubTextCount and TitleLength; 0 means 12
		/// will be used.
		/// </summary>
		private int subTextCount = 0;
        protected Repeater GoodList;
		/// <summary>
		/// Reused for each row to hold the image path being bound.
		/// </summary>
		private string smallImg = "";
		
		#endregion

		#region 属性
        /// <summary>
        /// 设置或获取商品数量
        /// </summary>
		public int GoodsCount
		{
			get { return goodsCount; }
			set { goodsCount = value; }
		}
		/// <summary>
		/// 设置或获取是否显示商品图片
		/// </summary>
		public bool ShowImg
		{
			get { return showImg; }
			set { showImg = value; }
		}
		
		/// <summary>
		/// 设置或或取商品摘要长度
		/// </summary>
		public int SubTextCount
		{
			get { return subTextCount; }
			set { subTextCount = value; }
		}
		
		/// <summary>
		/// 设置或获取标题字符串长度
		/// </summary>
		public int TitleLength
		{
			get { return subTextCount; }
			set { subTextCount = value; }
		}
		
		/// <summary>
		/// 设置或或取前面的商品展示格式文件名称,
		/// 向ShowMode中的ascx文件增加FrontShowMode发多余的格式化展示模式
		/// </summary>
		public string FrontShowMode
		{
			/**返回前面显示模型**/
			get { return frontShowMode;}
			/**设置前面的显示模型**/
			set { frontShowMode = value; }
		}
		
		/// <summary>
		/// 设置或取获是否显示大图
		/// </summary>
		public bool IsBigImage
		{
			/**获取是否显示大图**/
			get { return isBigImage; }
			/**设置是否显示大图**/
			set { isBigImage = value;}
		}

		/// <summary>
		/// 设置或取获大图最大宽度
		/// </summary>
		public int BigImageMaxWidth
		{
			/**获取大图的最大宽度**/
			get { return bigImageMaxWidth ; }
			/**设置大图的最大宽度**/
			set { bigImageMaxWidth = value; }
		}

		/// <summary>
		/// 设置或取获前面的商品展示数量
		/// </summary>
		public int FrontCount
		{
			get { return frontCount; }
			set { frontCount = value; }
		}
		
		/// <summary>
		/// 设置或获取商品展示格式文件名称
		/// </summary>
		public string ShowMode
		{
			get { return showMode; }
			set { showMode = value; }
		}
		
		/// <summary>
		/// 设置或获取商品简介长度
		/// </summary>
		public int IntroTextCount
		{
			get { return introTextCount; }
			set { introTextCount = value; }
		}
	    /// <summary>
	    /// 前移位数
	    /// </summary>
	    private int frontCountIndex = 0;

        /// <summary>
        /// 商品数量
        /// </summary>
        public int ListCount
        {
            // ListCount is another name for GoodsCount.
            get { return GoodsCount; }
            set { GoodsCount = value; }
        }

	    #endregion
		

		#region  Load
		protected void Page_Load(object sender, System.EventArgs e)
        {
			InitData();
		}

		#region InitData
		private void InitData()
		{
			// A count below 1 becomes 10 goods, and a title length of zero becomes 12 characters.
			if (goodsCount < 1) goodsCount = 10;
			if (subTextCount == 0) subTextCount = 12;
			Product product = new Product();			
			DataTable dt = product.GetCommendGoods(goodsCount);
            BinderRepeater(GoodList, dt);
            BinderRepeater(GoodsRepeater, dt);
            // GoodsDataList is bound directly rather than through BinderRepeater, with its own
            // null check.
            if (GoodsDataList != null)
            {
                GoodsDataList.DataSource = dt;
                GoodsDataList.DataBind(); 
            }
            	   
			// The RSS link passes "0" as its category argument and always opens in a new window.
			BinderHyperLink(RecommendGoodsLink, null, "../../"+UrlLink.GetRecommendGoodsRssLink("0"),true);
		}
		#endregion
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
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
            if (GoodList != null) GoodList.ItemDataBound += new RepeaterItemEventHandler(GoodList_ItemDataBound);
            if (GoodsRepeater != null) GoodsRepeater.ItemDataBound += new RepeaterItemEventHandler(GoodList_ItemDataBound);
            if (GoodsDataList != null) GoodsDataList.ItemDataBound += new DataListItemEventHandler(GoodsDataList_ItemDataBound);  
		}
		#endregion
		
		#region Evnet
		
		/// <summary>
		/// GoodList and GoodsRepeater share this handler. Rows whose template has an AGood panel
		/// get a dynamically loaded display control; other rows are bound field by field.
		/// </summary>
		private void GoodList_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
            // The lookup runs for every item type, including header and footer, but its result is
            // used only for data rows.
            System.Web.UI.WebControls.Panel agood = (System.Web.UI.WebControls.Panel)e.Item.FindControl("AGood");
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                if (agood != null)
                {
                    DataRowView row = (DataRowView)e.Item.DataItem;
                    //根据Index判断是否使用AGood或FrontGood
                    string _showMode = ShowMode;
                    // For example, FrontCount 2 gives the first two data rows FrontShowMode and
                    // the rest ShowMode, while FrontCount 0 uses ShowMode for every row.
                    if (FrontCount>0)
                    {
                        if (frontCountIndex < FrontCount)
                        {
                            _showMode = FrontShowMode;
                        }
                    }
                    //动态加载ascx文件
                    AGood ag = (AGood)LoadControl(_showMode);
                    // The loaded file's control must be an AGood, or the cast above throws
                    // InvalidCastException.
                    ag.BigImageMaxWidth  = BigImageMaxWidth;
                    ag.IsBigImage  = IsBigImage;
                    ag.LoadGoodsInfo(row);
                    ag.SubTextCount = subTextCount;
                    ag.IntroTextCount = IntroTextCount;
                    agood.Controls.Add(ag);
                }
                else
                {
                    DataRowView row = (DataRowView)e.Item.DataItem;
                    HtmlAnchor goodsName = (HtmlAnchor)e.Item.FindControl("GoodName");
                    // The name link is cut to subTextCount and always opens in a new window; the
                    // full name is passed again as the last argument.
                    BinderHtmlAnchor(goodsName, row["GoodsName"].ToString(), "../../"+UrlLink.GetProductLink(row["GoodsID"].ToString()), subTextCount, true, row["GoodsName"].ToString());
                    //根据ShowImg判断是否显示商品图片
                    smallImg = row["SmallImgUrl"].ToString();
                    if (smallImg != "")
                    {
                        // SmallImgUrl may hold several paths separated by '|', and only the first
                        // is shown; for example, "a.jpg|b.jpg" gives "a.jpg".
                        string[] dd = smallImg.Split('|');
                        smallImg = dd[0];
                    }
                    else
                    {
                        // An empty SmallImgUrl falls back to the default small picture.
                        smallImg = "images/Default_Pic_Small.gif";
                    }

                    HyperLink goodsImg = (HyperLink)e.Item.FindControl("GoodsImg");
                    // When ShowImg is false, the image link is left as the markup defines it.
                    if (showImg)
                    {
                        BinderHyperLink(goodsImg, "../../" + UrlLink.GetProductLink(row["GoodsID"].ToString()), smallImg, true, "");
                    }
                }

                // frontCountIndex is a field that counts data rows across the whole control, and
                // it decides which rows are front rows.
                frontCountIndex++;
            }
		    // The footer is bound after all data rows, so Items.Count then shows whether anything
		    // was bound.
		    if (e.Item.ItemType == ListItemType.Footer)
		    {
		        int itemCount = 0;
                if (GoodsRepeater!=null)  itemCount =this.GoodsRepeater.Items.Count;
                // When both repeaters exist, GoodList's count wins in either footer, so
                // GoodsRepeater shows the message based on GoodList's rows.
                if (GoodList != null) itemCount = this.GoodList.Items.Count;
                if (itemCount == 0)
		        {
		            e.Item.Controls.Add(new LiteralControl(Language.GoodsList_NoGoods));
		        }
		    }
		}

        /// <summary>
        /// Works like GoodList_ItemDataBound, but for the DataList. It shares frontCountIndex, so
        /// if a repeater is bound too, its rows have already moved the index forward before these
        /// rows.
        /// </summary>
        private void GoodsDataList_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            System.Web.UI.WebControls.Panel agood = (System.Web.UI.WebControls.Panel)e.Item.FindControl("AGood");
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
               
                if (agood != null)
                {
                    DataRowView row = (DataRowView)e.Item.DataItem;
                    //根据Index判断是否使用AGood或FrontGood
                    string _showMode = ShowMode;
                    if (FrontCount > 0)
                    {
                        if (frontCountIndex < FrontCount)
                        {
                            _showMode = FrontShowMode;
                        }
                    }
                    //动态加载ascx文件
                    AGood ag = (AGood)LoadControl(_showMode);
                    ag.BigImageMaxWidth = BigImageMaxWidth;
                    ag.IsBigImage = IsBigImage;
                    ag.LoadGoodsInfo(row);
                    ag.SubTextCount = subTextCount;
                    ag.IntroTextCount = IntroTextCount;
                    agood.Controls.Add(ag);
                }
                else
                {
                    DataRowView row = (DataRowView)e.Item.DataItem;
                    HtmlAnchor goodsName = (HtmlAnchor)e.Item.FindControl("GoodName");
                    BinderHtmlAnchor(goodsName, row["GoodsName"].ToString(), "../../" + UrlLink.GetProductLink(row["GoodsID"].ToString()), subTextCount, true, row["GoodsName"].ToString());
                    //根据ShowImg判断是否显示商品图片
                    smallImg = row["SmallImgUrl"].ToString();
                    if (smallImg != "")
                    {
                        string[] dd = smallImg.Split('|');
                        smallImg = dd[0];
                    }
                    else
                    {
                        smallImg = "images/Default_Pic_Small.gif";
                    }

                    HyperLink goodsImg = (HyperLink)e.Item.FindControl("GoodsImg");
                    if (showImg)
                    {
                        BinderHyperLink(goodsImg, "../../" + UrlLink.GetProductLink(row["GoodsID"].ToString()), smallImg, true, "");
                    }

                }
                frontCountIndex++;
            }
            if (e.Item.ItemType == ListItemType.Footer)
            {
                int itemCount = 0;
                // Only GoodsDataList's own item count decides its no-goods message.
                if (GoodsDataList != null) itemCount = this.GoodsDataList.Items.Count;
                if (itemCount == 0)
                {
                    e.Item.Controls.Add(new LiteralControl(Language.GoodsList_NoGoods));
                }
            }
        }
		#endregion
	}
}
