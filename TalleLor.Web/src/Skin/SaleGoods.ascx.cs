/*
 * Shows sale products as a grid of product controls, with output cached for 300 seconds and shared
 * across pages. On every load, InitData asks Product.GetSaleGoods for showCount rows and binds
 * them to ListSaleGoods. For each row, ListSaleGoods_ItemDataBound loads the ShowMode template,
 * gives it the row and text lengths, and emits a row break after every listCount items, using
 * index as its running position.
 */
namespace TalleLor.Web.Skin
{
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;

	using TalleLor.Components;
    using TalleLor.Components.Configs;
	using TalleLor.Components.WebBase;
	using TalleLor.Components.Business;

	
	[PartialCaching(300,null,null,null,true)]
	public class SaleGoods : CalveLiaControl,ILinkStyle,IListData
	{
		protected Panel AGoods;
		protected Repeater ListSaleGoods;
		protected Literal MoreLinkUrl;


		#region 成员

		private int showCount=0;
		private int listCount=4;
		private int subTextCount=20;
		/// <summary>
		/// Starts at 1 so that the first bound item counts as position one in the row.
		/// </summary>
		private int index=1;

		private string showMode = "AGood.ascx";

		private int introTextCount=20;

		/// <summary>
		/// 显示成员数量
		/// </summary>
		public int ListCount
		{
			get
			{
				return listCount;
			}
			set
			{
				listCount = value;
			}
		}

		/// <summary>
		/// 子文本数量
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
		/// Alias for SubTextCount: both read and write the same subTextCount field.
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

        /// <summary>
        /// 模板
        /// </summary>
		public string ShowMode
		{
			// Write-only; an empty string falls back to the default template, and null is stored
			// as it is.
			set
			{
				this.showMode = value;
				if( this.showMode == "" )
					this.showMode = "AGood.ascx";
			}
		}
	
		/// <summary>
		/// 文章数量
		/// </summary>
		public int ShowCount
		{
			set
			{
				this.showCount = value;
			}
		}

        /// <summary>
        /// 详细信息文本数量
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

		#endregion 

		#region 方法
		#region 加载数据
		protected void Page_Load(object sender, EventArgs e)
		{
			InitData();
		}
		#endregion
		#endregion 

		#region Web 窗体设计器生成的代码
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
			this.ListSaleGoods.ItemDataBound += new RepeaterItemEventHandler(ListSaleGoods_ItemDataBound);
		}
		#endregion

		#region 绑定数据源
		/// <summary>
		/// 绑定数据源
		/// </summary>
		private void InitData()
		{
            Product product = new Product();
			if( this.showCount == 0 )
			{
                IndexConfig config = new IndexConfig();
                // A ShowCount of 0 takes its size from IndexConfig.HotGoodsCount.
                this.showCount = config.HotGoodsCount;
			}

            dataView = product.GetSaleGoods(this.showCount); 
												  
			base.BinderRepeater(this.ListSaleGoods,dataView); 
			
			if(MoreLinkUrl!=null)
			{
				MoreLinkUrl.Text = UrlLink.GetGoodsCenterLink("0");
			}
		}
		/// <summary>
		/// 处理数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListSaleGoods_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item ||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				DataRowView drv=(DataRowView) e.Item.DataItem;
				Panel panel = (Panel)e.Item.FindControl("AGoods");
				
				// The template at showMode must derive from AGood, or the cast throws
				// InvalidCastException.
				AGood agood = (AGood)base.LoadControl(this.showMode);
				agood.LoadGoodsInfo(drv);
                agood.SubTextCount = this.subTextCount;
                agood.IntroTextCount = this.IntroTextCount;
				panel.Controls.Add(agood);
						
				// With listCount 4, index goes 1, 2, 3 and reaches 4 on the fourth item. It is
				// then reset to 0, a "<tr></tr>" is added and it is bumped back to 1, so breaks
				// follow items 4, 8 and so on.
				if( index >= listCount )
				{
					index = 0;
					e.Item.Controls.Add( new LiteralControl("<tr></tr>") );
				}
				index++;
			}
		}
		#endregion
	}
}
