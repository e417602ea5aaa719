/*
 * Renders one product card: a caller first fills the private fields through LoadGoodsInfo from a
 * data row, and Page_Load later runs InitData, which pushes them into the price literals, title,
 * intro, stock, image and link controls. IsBigImage must be set before LoadGoodsInfo, because that
 * call picks the big or small image at that moment. If LoadGoodsInfo never runs, the fields keep
 * their empty defaults, so the image falls back to the default picture and the links point to
 * "../../" alone.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	/// <summary>
	///商品显示控件.
	/// </summary>
	public class AGood : CalveLiaControl
	{
		#region Web 窗体设计器生成的代码
		protected System.Web.UI.WebControls.HyperLink ShopCart;
		protected System.Web.UI.HtmlControls.HtmlAnchor Name;
		protected System.Web.UI.WebControls.Literal Market;
		protected System.Web.UI.WebControls.Literal Member;
		protected System.Web.UI.WebControls.Literal GoodsNumber;
		protected System.Web.UI.HtmlControls.HtmlAnchor Detail;
		protected System.Web.UI.HtmlControls.HtmlImage GoodImg;
		protected System.Web.UI.HtmlControls.HtmlAnchor GoodLink;
		protected System.Web.UI.HtmlControls.HtmlAnchor Favorite;
		protected System.Web.UI.HtmlControls.HtmlAnchor GoodsBuy;
		protected System.Web.UI.WebControls.Literal GoodsIntro;
		protected System.Web.UI.HtmlControls.HtmlAnchor Buy;
		#endregion

		protected System.Web.UI.WebControls.Panel showMemberGroupPrice;
		protected System.Web.UI.WebControls.Literal memberGroupPrice;

		private int introTextCount				= 20;
		/// <summary>
		/// 0 means no MaxWidth attribute is written onto the image.
		/// </summary>
		public int BigImageMaxWidth				= 0;
		private bool isBigImage					= false;

		private string imgUrl					= "";
		private string marketPrice				= "";
		private string memberPrice				= "";
		private string goodName					= "";
		private string title					= "";
		private string linkUrl					= "";
		/// <summary>
		/// -1 is a sentinel: the getter replaces it with the skin's AGoods.SubTextCount on first
		/// read and keeps that value afterward, and an explicit set skips the lookup.
		/// </summary>
		private int subTextCount				= -1;
		private int goodsId						= 0;
		private string goodsNumber				= "";
		private string goodsIntro				= "";
		/// <summary>
		/// When true, the buy and cart links are hidden instead of being bound to the cart URL.
		/// </summary>
		private bool isPresent					= false;

		#region 属性
		/// <summary>
		/// 标题长度
		/// </summary>
		public int SubTextCount
		{
			get
			{
				if(subTextCount == -1)
					subTextCount = CYVORIASkin.Current.AGoods.SubTextCount;
				return subTextCount;
			}
			set{subTextCount = value;}
		}
		
		/// <summary>
		/// 是否使用普通图片
		/// </summary>
		public bool IsBigImage
		{
			set{isBigImage = value;}
			get{return isBigImage;}
		}
		
		/// <summary>
		/// 商品介绍显示文字数量
		/// </summary>
		public int IntroTextCount
		{
			set{introTextCount=value;}
			get{return introTextCount;}
		}
		#endregion
		
		public TalleLor.Components.Business.Product Goods;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			InitData();
		}
		
		/// <summary>
		/// 初始化数据
		/// </summary>
		private void InitData()
		{
			BinderLiteral(Market, Utils.GetMoneyString(marketPrice));
			BinderLiteral(Member, Utils.GetMoneyString(memberPrice));
			//商品图片
			imgUrl = imgUrl.Replace('\\','/');
			if(imgUrl == "")
			{
				imgUrl = "images/Default_Pic_Small.gif";
			}
			else
			{
				if(imgUrl[0] == '/')
				{
					imgUrl = imgUrl.Substring(1);
				}
				imgUrl = "../../" + imgUrl;
			}

			// The link gets the same "../../" prefix, so the title, picture link and detail
			// bindings below all share the prefixed path.
			linkUrl = "../../" + linkUrl;

			//绑定商品标题
			BinderHtmlAnchor(Name, goodName, linkUrl, SubTextCount, true, title);
			//绑定介绍文字
			BinderLiteral(GoodsIntro,goodsIntro,IntroTextCount);
			//绑定库存数量
			BinderLiteral(GoodsNumber,goodsNumber);
			//绑定商品链接
			BinderHtmlAnchor(GoodLink,true,linkUrl,title);
			//绑定商品图片
			BinderHtmlImage(GoodImg,imgUrl);
			//绑定购买
			if(isPresent)
			{
				// These null checks let the markup leave out GoodsBuy or ShopCart.
				if(GoodsBuy != null)
				{
					GoodsBuy.Visible = false;
				}

				if(ShopCart != null)
				{
					ShopCart.Visible = false;
				}
			}
			else
			{
				// Both buy controls point at the same cart link built from goodsId.
				BinderHtmlAnchor(GoodsBuy,"../../" + UrlLink.GetShopCartLink(goodsId.ToString()),true);
				BinderHyperLink(ShopCart,"../../" + UrlLink.GetShopCartLink(goodsId.ToString()));
			}
			
			if(GoodImg != null && this.BigImageMaxWidth != 0)
			{
				GoodImg.Attributes["MaxWidth"] = BigImageMaxWidth.ToString();
			}
			if(this.GoodImg != null)
			{
				// The image starts hidden through its style. The onload and onerror handlers call
				// setBigImageNewSize or goodsImageError only when the page defines them.
				this.GoodImg.Attributes["onload"] = "if(window.setBigImageNewSize != null){setBigImageNewSize(this)}";
				this.GoodImg.Attributes["onerror"] = "if(window.goodsImageError != null){goodsImageError(this)}";
				this.GoodImg.Attributes["style"] = "visibility:hidden;";
				this.GoodImg.Attributes["isGoodsImg"] = "true";
			}
			//绑定商品细节Url
			BinderHtmlAnchor(Detail,linkUrl,true);

			if(Detail != null)
			{
				Detail.Attributes.Add("title", goodName);
			}
			//绑定加入收藏夹Url
			BinderHtmlAnchorFavorite(Favorite, UrlLink.GetGoodsFavoriteLink(goodsId), goodName);
			//新加
			ShowGoodsExtends sge = (ShowGoodsExtends)this.FindControl("ShowGoodsExtends1");
			// The extension control is looked up under two IDs, "ShowGoodsExtends1" first. It is
			// initialised only when Goods was set by LoadGoodsInfo.
			if(sge == null)
				sge = (ShowGoodsExtends)this.FindControl("ShowGoodsExtends");
			if(sge != null && Goods != null)
			{
				sge.InitGoodsExtends(Goods);
			}
		}

		/// <summary>
		/// 数据绑定
		/// </summary>
		/// <param name="_drv"></param>
		public void LoadGoodsInfo(DataRowView _drv)
		{
			// Builds the Product from the row and copies what InitData needs into fields. Prices
			// are kept as plain strings here and are formatted by Utils.GetMoneyString only at
			// binding time.
			Goods = new Product(_drv);
			goodsId = Goods.ID;
			goodName = Goods.Name;
			title = Goods.Title;
			// Takes the first entry of BigImages or SmallImages, depending on IsBigImage as it
			// stands at this call.
			imgUrl = IsBigImage==true?Goods.BigImages[0]:Goods.SmallImages[0];
			marketPrice = Goods.MarketPrice.ToString();
			memberPrice = Goods.MemberPrice.ToString();
			linkUrl = UrlLink.GetProductLink(Goods.ID.ToString());
			goodsNumber = Goods.GoodsNumber;
			goodsIntro = Goods.GoodsIntroNoHtml;
			isPresent = Goods.IsPresent;
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		protected override void OnInit(EventArgs e)
		{//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
