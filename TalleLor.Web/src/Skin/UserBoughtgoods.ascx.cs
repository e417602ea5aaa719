/*
 * Renders a repeater of goods from Product.GetUserBoughtGoods, fetched with the product ID from
 * the "gid" query string and a row limit. Each row becomes a link to its product page. Row and
 * text settings left at 0 fall back to 10 in InitData.
 */
namespace TalleLor.Web.Skin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components;
	using TalleLor.Components.Business;
	using TalleLor.Components.WebBase;
	using TalleLor.Controls;
	/// <summary>
	///		UserBoughtGoods 的摘要说明。
	/// </summary>
	public class UserBoughtGoods : CalveLiaControl, ILinkStyle
	{
		#region 变量和属性区
		protected System.Web.UI.WebControls.Repeater saledGoodsList;		
		private int rowsCount = 0;
		private int subTextCount = 0;
		public int SubTextCount
		{
			get{return subTextCount;}
			set{subTextCount = value;}
		}

		/// <summary>
		/// TitleLength and SubTextCount read and write the same field, so setting either changes
		/// both.
		/// </summary>
		public int TitleLength
		{
			get{return subTextCount;}
			set{subTextCount = value;}
		}
		
		/// <summary>
		/// Write-only; if left at 0 it becomes 10 when the data loads.
		/// </summary>
		public int RowsCount
		{
			set{rowsCount = value;}
		}
		#endregion
		#region 页面装载事件
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			InitData();
		}
		#endregion
		#region 初始化页面数据
		private void InitData()
		{
			//如果没有设置分段标记则自动设置为10
			if(subTextCount == 0)
			{
				subTextCount = 10;
			}
			//如果没有设置显示行数则自动设置为10

			if(rowsCount == 0)
			{
				rowsCount = 10;
			}
	
			int gid = Utils.GetID(Request.QueryString["gid"]);
			Product p = new Product();
			
			dt = p.GetUserBoughtGoods(gid,rowsCount);			
			BinderRepeater(saledGoodsList ,p.GetUserBoughtGoods(gid,rowsCount));
		}
		#endregion
		#region 数据表行创建事件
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
			this.saledGoodsList.ItemDataBound += new
				System.Web.UI.WebControls.RepeaterItemEventHandler
				(this.saledGoodsList_ItemDataBound);
			
		}
		#endregion		
		#region 数据表行数据绑定事件
		private void saledGoodsList_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				drv = (DataRowView)e.Item.DataItem;
				HtmlAnchor ha = (HtmlAnchor)e.Item.FindControl("Link");
				// The goods name is passed both as the link text and as the last argument,
				// subTextCount is passed through unchanged, and "../../" makes the product link
				// relative to two folder levels above the page.
				BinderHtmlAnchor(ha,drv["GoodsName"].ToString(), "../../"+UrlLink.GetProductLink(drv["GoodsID"].ToString()), subTextCount,false,drv["GoodsName"].ToString());
			}
			
			
		}
		#endregion
	}
}
