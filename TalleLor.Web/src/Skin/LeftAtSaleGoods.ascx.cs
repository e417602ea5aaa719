/*
 * Renders a list of hot-selling goods, fetched once per load, into whichever of three list
 * controls the skin's markup declares, and sets a link to the sale-goods RSS feed. The
 * PartialCaching attribute caches the rendered output for 300 seconds and shares it between pages,
 * so Page_Load and the bind handlers run only when the cache entry is rebuilt. The item handlers
 * use one of two layouts. If an item holds an "AGood" panel, they load an AGood control into it.
 * Otherwise they fill the GoodName anchor and GoodsImg link in place.
 */
namespace TalleLor.Web.Skin
{
	using System;
	using System.Data;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components.WebBase;
	using TalleLor.Components.Business;
	using TalleLor.Components;


	/// <summary>
	///		热卖商品列表
	/// </summary>
	[PartialCaching(300, null, null, null, true)]
	public class LeftAtSaleGoods : CalveLiaControl, ILinkStyle, IGoodsList, IListData
	{

		protected System.Web.UI.WebControls.HyperLink SaleGoods;
		protected System.Web.UI.WebControls.Repeater GoodList;
		protected System.Web.UI.WebControls.Repeater GoodsRepeater;
		protected System.Web.UI.WebControls.DataList GoodDataList;

		protected System.Web.UI.HtmlControls.HtmlAnchor GoodName;
		protected System.Web.UI.WebControls.HyperLink GoodsImg;

		#region 变量

		/// <summary>
		/// Control used for the first FrontCount panel items. ShowMode is used for the rest.
		/// </summary>
		private string frontShowMode = "AGood.ascx";
		private bool isBigImage = false;
		private int bigImageMaxWidth = 0;
		private int frontCount = 1;
		private string showMode = "AGood.ascx";
		/// <summary>
		/// Both text limits are passed to each loaded AGood control. subTextCount also limits the
		/// GoodName anchor text in the plain layout.
		/// </summary>
		private int introTextCount = 20;
		private int subTextCount = 0;
		private int goodsCount = 0;
		private bool showImg = false;
		private string smallImg = "";
		/// <summary>
		/// Counts the AGood controls added so far. It is shared by GoodList, GoodsRepeater and
		/// GoodDataList and is never reset. With FrontCount 1, only the first panel item of the
		/// first bound list gets FrontShowMode.
		/// </summary>
		private int frontCountIndex = 0;

		public string FrontShowMode
		{
			set
			{
				frontShowMode = value;
			}
			get
			{
				return frontShowMode;
			}
		}
		public bool IsBigImage
		{
			set
			{
				isBigImage = value;
			}
			get
			{
				return isBigImage;
			}
		}
		public int BigImageMaxWidth
		{
			set
			{
				bigImageMaxWidth = value;
			}
			get
			{
				return bigImageMaxWidth;
			}
		}
		public int FrontCount
		{
			set
			{
				frontCount = value;
			}
			get
			{
				return frontCount;
			}
		}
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
		/// Uses the same field as SubTextCount, so setting either one changes both.
		/// </summary>
		public int TitleLength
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
		public int GoodsCount
		{
			get
			{
				return goodsCount;
			}
			set
			{
				goodsCount = value;
			}
		}
		/// <summary>
		/// Reads and writes GoodsCount, so the two are the same setting.
		/// </summary>
		public int ListCount
		{
			get
			{
				return GoodsCount;
			}
			set
			{
				GoodsCount = value;
			}
		}
		public bool ShowImg
		{
			get
			{
				return showImg;
			}
			set
			{
				showImg = value;
			}
		}

		#endregion
		protected void Page_Load(object sender, System.EventArgs e)
		{
			InitData();
		}

		private void InitData()
		{
			// Zero means not set. Defaults are 12 characters of title and 10 goods.
			if (subTextCount == 0) { subTextCount = 12; }
			if (goodsCount == 0) { goodsCount = 10; }

			Product p = new Product();
			// All three lists bind the same dataView. GoodList and GoodsRepeater are bound in that
			// order, which decides which items come first for frontCountIndex.
			dataView = p.GetSaleGoods(goodsCount);
			BinderRepeater(GoodList, dataView);
			BinderRepeater(GoodsRepeater, dataView);
			if (GoodDataList != null)
			{
				GoodDataList.DataSource = dataView;
				GoodDataList.DataBind();
			}
			
			// Class "0" is passed for the sale-goods RSS link. The "../../" prefix makes the link
			// relative from the skin folder.
			BinderHyperLink(SaleGoods, null, "../../" + UrlLink.GetSaleGoodsClassRssLink("0"), true);
		}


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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			if (GoodList != null)
				this.GoodList.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.GoodList_ItemDataBound);

			if (GoodsRepeater != null)
				this.GoodsRepeater.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.GoodList_ItemDataBound);
			if (GoodDataList != null)
				this.GoodDataList.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.GoodDataList_ItemDataBound);
		}
		#endregion

		/// <summary>
		/// Handles ItemDataBound for both repeaters. Header, footer and separator items are
		/// skipped.
		/// </summary>
		private void GoodList_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				Panel pl = (Panel)e.Item.FindControl("AGood");
				if (pl != null)
				{
					DataRowView goodsRow = (DataRowView)(e.Item.DataItem);
					string showModeName = ShowMode;
					// A FrontCount of 0 or less turns the front layout off, so every item uses
					// ShowMode.
					if (FrontCount > 0)
					{
						if (frontCountIndex < FrontCount)
							showModeName = FrontShowMode;
					}
					AGood a = (AGood)LoadControl(showModeName);
					a.BigImageMaxWidth = BigImageMaxWidth;
					a.IsBigImage = IsBigImage;
					a.LoadGoodsInfo(goodsRow);
					a.SubTextCount = subTextCount;
					a.IntroTextCount = IntroTextCount;
					pl.Controls.Add(a);
					frontCountIndex++;
				}
				else
				{
					drv = (DataRowView)(e.Item.DataItem);

					HtmlAnchor GoodName = (HtmlAnchor)e.Item.FindControl("GoodName");
					BinderHtmlAnchor(GoodName, drv["GoodsName"].ToString(), "../../" + UrlLink.GetProductLink(drv["GoodsID"].ToString()), subTextCount, true, drv["GoodsName"].ToString());
					// SmallImgUrl may hold several paths separated by '|'. Only the first is
					// shown, so "a.jpg|b.jpg" gives "a.jpg". An empty value uses the default small
					// picture.
					smallImg = drv["SmallImgUrl"].ToString();
					if (smallImg != "")
					{
						smallImg = smallImg.Split('|')[0];
					}
					else
					{
						smallImg = "images/Default_Pic_Small.gif";
					}

					HyperLink GoodsImg = (HyperLink)e.Item.FindControl("GoodsImg");
					// The image link is bound only when ShowImg is set. Otherwise GoodsImg is left
					// as the markup declares it.
					if (showImg)
					{
						BinderHyperLink(GoodsImg, "../../" + UrlLink.GetProductLink(drv["GoodsID"].ToString()), smallImg, true, "");
					}
				}
			}
		}

		/// <summary>
		/// Does the same per-item work as GoodList_ItemDataBound, but for DataList items. It shares
		/// frontCountIndex with the repeaters.
		/// </summary>
		private void GoodDataList_ItemDataBound(object sender, DataListItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				Panel pl = (Panel)e.Item.FindControl("AGood");
				if (pl != null)
				{
					DataRowView goodsRow = (DataRowView)(e.Item.DataItem);
					string showModeName = ShowMode;
					if (FrontCount > 0)
					{
						if (frontCountIndex < FrontCount)
							showModeName = FrontShowMode;
					}
					AGood a = (AGood)LoadControl(showModeName);
					a.BigImageMaxWidth = BigImageMaxWidth;
					a.IsBigImage = IsBigImage;
					a.LoadGoodsInfo(goodsRow);
					a.SubTextCount = subTextCount;
					a.IntroTextCount = IntroTextCount;
					pl.Controls.Add(a);
					frontCountIndex++;

				}
				else
				{
					drv = (DataRowView)(e.Item.DataItem);

					HtmlAnchor GoodName = (HtmlAnchor)e.Item.FindControl("GoodName");
					BinderHtmlAnchor(GoodName, drv["GoodsName"].ToString(), "../../" + UrlLink.GetProductLink(drv["GoodsID"].ToString()), subTextCount, true, drv["GoodsName"].ToString());
					smallImg = drv["SmallImgUrl"].ToString();
					if (smallImg != "")
					{
						smallImg = smallImg.Split('|')[0];
					}
					else
					{
						smallImg = "images/Default_Pic_Small.gif";
					}

					HyperLink GoodsImg = (HyperLink)e.Item.FindControl("GoodsImg");
					if (showImg)
					{
						BinderHyperLink(GoodsImg, "../../" + UrlLink.GetProductLink(drv["GoodsID"].ToString()), smallImg, true, "");
					}
				}
			}
		}
	}
}
