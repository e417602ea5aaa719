/*
 * Renders the newest products as a grid of product controls, with output cached for 300 seconds
 * and shared across pages. Page_Load fills in default sizes, asks Product.GetNewGoods for
 * ShowCount rows and binds them to NewGoodsList. li_ItemDataBound then runs once per row. It loads
 * a product control, which is FrontShowMode for the first FrontCount rows and ShowMode after that,
 * and hands it the row and the text settings. It also pads the table with empty cells or row
 * breaks. The index, count and frontCountIndex fields carry state between those per-row calls, so
 * count has to be set before binding starts.
 */
namespace TalleLor.Web.Skin
{
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using TalleLor.Components;
    using TalleLor.Components.Utility;
    using TalleLor.Components.WebBase;
    using TalleLor.Components.Business;
    using TalleLor.Components.Configs;

	/// <summary>
	/// 新商品控件
	/// </summary>
	[PartialCaching(300,null,null,null,true)]
	public class NewGoods : CalveLiaControl,ILinkStyle, IGoodsList, IListData
    {
        #region 控件声明

		/// <summary>
		/// Optional in the skin markup: Page_Load only sets its text when the control exists.
		/// </summary>
		protected Literal MoreLinkUrl;

        #region 成员

        private string frontShowMode = "AGood.ascx";
		private bool isBigImage=false;
		private int bigImageMaxWidth=0;
		private int frontCount=1;
		
		private int introTextCount=20;

		private int showCount=0;
		private int listCount=0;
		private int subTextCount=0;
		
		/// <summary>
		/// Running count of rows bound so far; li_ItemDataBound compares it with count and
		/// listCount to decide where padding and row breaks go.
		/// </summary>
		private int index=0;
		/// <summary>
		/// Total rows returned by GetNewGoods; it stays 0 when the query returns null.
		/// </summary>
		private int count=0;

		private string showMode = "AGood.ascx";
		/// <summary>
		/// Number of rows already rendered with FrontShowMode; it is never reset, so only the first
		/// FrontCount rows of this control instance get the front template.
		/// </summary>
		private int frontCountIndex=0;
        /// <summary>
        /// 商品显示类型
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
		/// 是否大图缩略
		/// </summary>
		public bool IsBigImage
		{
			get
			{
				return isBigImage;
			}
			set
			{
				isBigImage = value;
			}
		}
		/// <summary>
		/// 大图最大宽度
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
		/// FrontImage的个数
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
        /// 显示文章数量
        /// </summary>
		public int ListCount
		{
			get
			{
                return this.listCount;
			}
			set
			{
				this.listCount = value;
			}
		}

        /// <summary>
        /// 显示模式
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
				// Only an empty string falls back to the default template; null is stored as it
				// is.
				if( this.showMode == "" )
					this.showMode = "AGood.ascx";
			}
		}

        /// <summary>
        /// 详细文本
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
        /// 显示数量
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

        #endregion
        protected Repeater NewGoodsList;

         #endregion     

        #region 方法

        #region 加载数据
        protected void Page_Load(object sender, EventArgs e)
		{
			// Zero means unset, so the defaults are 4 cells per table row and 12 characters of
			// sub-text.
			if(listCount==0)
				listCount=4;

			if(subTextCount==0)
				subTextCount=12;

			Product product=new Product();
            
			// A ShowCount of 0 takes the row count from IndexConfig.RecentGoodsCount.
			if( this.showCount == 0 )
			{
				IndexConfig config = new IndexConfig();
				this.showCount = config.RecentGoodsCount;
			}
			DataTable dv=product.GetNewGoods(this.showCount);
			if(dv!=null)
			{
				// count is recorded before binding because li_ItemDataBound needs the total to
				// know when it has reached the last row.
				count=dv.Rows.Count;
				base.BinderRepeater(this.NewGoodsList,dv); 
			}
			if(MoreLinkUrl!=null)
			{
				MoreLinkUrl.Text = UrlLink.GetGoodsCenterLink(null);
			}
		}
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
			this.NewGoodsList.ItemDataBound += new RepeaterItemEventHandler(li_ItemDataBound);
		}
		#endregion

		#region 数字列表显示函数
		private void li_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
				drv=(DataRowView) e.Item.DataItem;
				Panel panel = (Panel)e.Item.FindControl("AGood");
				
				string mode=this.ShowMode;
				// With FrontCount 1, the first row uses FrontShowMode and every later row uses
				// ShowMode; a FrontCount of 0 or less always uses ShowMode.
				if(this.FrontCount>0)
				{
					if(frontCountIndex<FrontCount)
					{
						mode=this.FrontShowMode;
						frontCountIndex++;
					}
				}

				// The template at this path must derive from AGood, or the cast throws
				// InvalidCastException.
				AGood agood = (AGood)base.LoadControl(mode);
				agood.LoadGoodsInfo(drv);
				agood.BigImageMaxWidth=this.BigImageMaxWidth;
                agood.SubTextCount = this.subTextCount;
                agood.IntroTextCount = this.IntroTextCount;
				panel.Controls.Add(agood);

				// Fewer rows than cells per table row: after the last row, listCount - count empty
				// cells are added. For example, 3 rows with listCount 4 adds one "<td></td>".
				if( count<listCount)
				{
					index++;
					if( index >=count )
					{
						for(int i=0;i<listCount-count;i++)
							e.Item.Controls.Add( new LiteralControl("<td></td>") );
					}
				}
				else
				{
					// After every listCount-th item a row break is emitted, and the last item is
					// padded with listCount - count % listCount cells. For example, 10 rows with
					// listCount 4 get breaks after items 4 and 8 and 2 padding cells; 8 rows get 4
					// padding cells.
					index++;
					if( index % listCount == 0)
					{
						e.Item.Controls.Add( new LiteralControl("<tr></tr>") );

					}
					if( index >= count )
					{
						for(int i=0;i<listCount-count%listCount;i++)
							e.Item.Controls.Add( new LiteralControl("<td ></td>") );
					}
				}
			}
		}
		#endregion

		#endregion
	}
}
