/*
 * Shows a filtered list of goods on page load. A Product search runs with the class, recommend
 * flag, on-sale flag, price range, extended attributes, subclass option and present mode, and
 * returns at most MaxShowGoodsCount rows. The result is bound to whichever of the DataList and
 * Repeater exists in the markup. For each bound data row, the user control named by ShowMode is
 * loaded, filled from the row and added to that item's "AGoods" panel. Properties must be set
 * before Page_Load for the filters to apply.
 */
namespace TalleLor.Web.Skin{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using TalleLor.Components.WebBase;
    using TalleLor.Components;
	using TalleLor.Components.Business;
	using TalleLor.Components.Utility;

	/// <summary>
	///		Summary description for CYVORIA_Goods.
	/// </summary>
	public class CYVORIA_Goods : CYVORIAExtendControl,ILinkStyle
	{
		protected System.Web.UI.WebControls.Repeater GoodsListRepeater;
		protected System.Web.UI.WebControls.DataList GoodsListDataList;

		#region 成员变量

		int classID = 1;
		bool showSubClass = false;
		int subTextCount = 20;
		string showMode =  "AGood.ascx";
		int maxShowGoodsCount = 500;
		/// <summary>
		/// Both price bounds start at -1 and are passed unchanged to SearchGoods when no value is
		/// set.
		/// </summary>
		double maxMemberPrice = -1;
		double minMemberPrice = -1;
		/// <summary>
		/// Holds 1, 2 or 3, set by ShowPresent from "yes", "no" or "allshow"; the default 3 matches
		/// "allshow".
		/// </summary>
		int showPresent = 3;
		private TalleLor.Components.Business.Product goods;
		/// <summary>
		/// After being set through their properties these hold "1" or "0"; if never set they stay
		/// null, and null is what SearchGoods receives.
		/// </summary>
		private string isRecommend;
		private string isGoodsAtSale;
		private string extend;		
		#endregion

		#region 属性

		public int ClassID
		{
			get { return classID; }
			set { classID = value; }
		}


		public bool ShowSubClass
		{
			get { return showSubClass; }
			set { showSubClass = value; }
		}

		/// <summary>
		/// 摘要文本位数
		/// </summary>
		public int SubTextCount
		{
			get { return subTextCount; }
			set 
			{
				// Values outside 1 to 499 are silently ignored and the previous value stays, so
				// setting 500 leaves the default 20.
				if(value<500&&value>0)
					subTextCount = value;
			}
		}

		/// <summary>
		/// Alias for SubTextCount, sharing the same field and the same range rule.
		/// </summary>
		public int TitleLength
		{
			get 
			{
				return SubTextCount;
			}
			set
			{
				SubTextCount = value;
			}
		}

		public string ShowMode
		{
			get
			{
				return  showMode;
			}
			set
			{
				showMode = value;
				// Only an empty string restores the default control file; any other value,
				// including null, is stored as given.
				if(showMode == "")
				{
					showMode = "AGood.ascx";
				}
			}
		}


		public int MaxShowGoodsCount
		{
			get { return maxShowGoodsCount; }
			set { maxShowGoodsCount = value; }
		}

		public string IsRecommend
		{
			get { return isRecommend; }
			set 
			{
				// Trim needs a non-null value; the lowercased text is then reduced to "1" or "0".
				isRecommend = this.CheckBoolString(value.Trim().ToLower());
			}
		}

		public string IsGoodsAtSale
		{
			get { return isGoodsAtSale; }
			set 
			{
				isGoodsAtSale = this.CheckBoolString(value.Trim().ToLower());
			}
		}

		public double MaxMemberPrice
		{
			get { return maxMemberPrice; }
			set { maxMemberPrice = value; }
		}

		public double MinMemberPrice
		{
			get { return minMemberPrice; }
			set { minMemberPrice = value; }
		}


		public string Extend
		{
			get
			{ 
				return this.extend;
			}
			set
			{
				this.extend = value;
			}
		}

		/// <summary>
		/// Write-only; text other than the three known words leaves the current mode unchanged.
		/// </summary>
		public string ShowPresent
		{
			set
			{
				string value1 = value.Trim().ToLower();
				if(value1 != null) 
				{
					switch(value1)
					{
						case "yes":
							this.showPresent = 1;
							break;
						case "no":
							this.showPresent = 2;
							break;
						case "allshow":
							this.showPresent = 3;
							break;
						default:
							break;
					}
				}
			}
		}
		#endregion

		private string CheckBoolString(string boolStr)
		{
			// Input arrives already trimmed and lowercased, so "True" becomes "1", while "yes" or
			// any other text becomes "0".
			if(boolStr == "true" || boolStr == "是") boolStr = "1"; else boolStr = "0";
			return boolStr;
		}

		#region 事件

		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.InitData();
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
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			if(this.GoodsListRepeater != null)
				this.GoodsListRepeater.ItemDataBound +=new RepeaterItemEventHandler(GoodsListRepeater_ItemDataBound);
			if(GoodsListDataList != null)
				this.GoodsListDataList.ItemDataBound +=new DataListItemEventHandler(GoodsListDataList_ItemDataBound);
		}
		#endregion

		#region 方法

		private void InitData()
		{

			this.goods = new TalleLor.Components.Business.Product();
			// Extend is turned into a hash by GetExtendHash before the search, and
			// MaxShowGoodsCount caps the number of rows returned.
			PageDataSource lpds = goods.SearchGoods(this.ClassID,null,
					this.IsRecommend,
					this.IsGoodsAtSale,
					this.MinMemberPrice,
					this.MaxMemberPrice,
				null,
				null,
				goods.GetExtendHash(this.Extend),
				this.ShowSubClass,
				this.showPresent,
				MaxShowGoodsCount,
				1);
			// If both list controls exist, both are bound to the same data source.
			if(this.GoodsListDataList != null)
			{
				this.GoodsListDataList.DataSource = lpds.DataSource;
				this.GoodsListDataList.DataBind();
			}
			if(this.GoodsListRepeater != null)
			{
				this.GoodsListRepeater.DataSource = lpds.DataSource;
				this.GoodsListRepeater.DataBind();
			}
		}
		/// <summary>
		/// 数据绑定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GoodsListRepeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			// Header, footer and separator items carry no data row, so only item and alternating
			// rows build a goods control.
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item) 
			{
				Panel agoods = (Panel)e.Item.FindControl("AGoods");
				this.DataBound((DataRowView)e.Item.DataItem,agoods);
			}
		}
		private void DataBound(DataRowView _drv,Panel agoods)
		{
			//根据传入的模板文件名载入显示商品信息的用户控件,ShowMode是显示模式文件
			AGood ag = (AGood)LoadControl(this.showMode) ;
			ag.LoadGoodsInfo(_drv);
			ag.SubTextCount = this.subTextCount;
			agoods.Controls.Add(ag);
		}
		private void GoodsListDataList_ItemDataBound(object sender, DataListItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item) 
			{
				Panel agoods = (Panel)e.Item.FindControl("AGoods");
				this.DataBound((DataRowView)e.Item.DataItem,agoods);

			}
		}
		#endregion
		
	}
}
