/*
 * Cached user control listing best-selling goods. InitData asks for the top listCount goods (10 if
 * unset) and binds them to SellLi. Each item either hosts a control loaded from showMode and fed
 * the row and text lengths, or fills a GoodName anchor cut to subTextCount (12 if unset).
 * PartialCaching keeps the output for 300 seconds, shared across pages, so property changes show
 * only after the cache expires.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
using TalleLor.Components.Business.Configs;
using TalleLor.Components.Utility;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// SellList 的摘要说明。
	/// </summary>
	[PartialCaching(300, null, null, null, true)]
	public partial class SellList : CalveLiaControl,ILinkStyle,IListData
	{
		protected System.Web.UI.WebControls.Repeater SellLi;
		private int listCount=0;
		private int subTextCount=0;
		

		private string showMode = "AGood.ascx";
		private int introTextCount = 20;


		protected void Page_Load(object sender, System.EventArgs e)
		{
			InitData();
		}

		private void InitData()
		{
			// A value of 0 means unset and is replaced by the defaults.
			if (listCount==0) listCount=10;
			if (subTextCount==0) subTextCount=12;

			Product goods = new Product();
            DataTable dt = goods.GetGoodsSaleTop(listCount);

			this.BinderRepeater(SellLi,dt);
		}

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
			this.SellLi.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.SellLi_ItemDataBound);
		}
		#endregion

		private void SellLi_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{

				// The whole row view is passed to the item control.
				drv = (System.Data.DataRowView)e.Item.DataItem;
				Panel AGoods=(Panel)e.Item.FindControl("AGoods");
				if (AGoods!=null)
				{
					// showMode names a control file that is cast to AGood, so any ShowMode value
					// must load that type.
					AGood agood=(AGood)LoadControl(showMode);
					agood.LoadGoodsInfo(this.drv);
					agood.SubTextCount=this.subTextCount;
					// Passes introTextCount, which defaults to 20.
					agood.IntroTextCount=this.IntroTextCount;
					AGoods.Controls.Add(agood);					
				}
				else {
					HtmlAnchor GoodName=(HtmlAnchor)e.Item.FindControl("GoodName");
					// The link path climbs two folders. The name is cut to subTextCount, with the
					// full name passed as well.
					BinderHtmlAnchor(GoodName,drv["GoodsName"].ToString(),"../../"+UrlLink.GetProductLink(drv["GoodsID"].ToString()),subTextCount,true,drv["GoodsName"].ToString());
				}
			}
		}

		public int ListCount
		{
			get { return listCount;}
			set	{ listCount=value;}
		}

		public int SubTextCount
		{
			get { return subTextCount;}
			set {subTextCount=value;}
		}
		/// <summary>
		/// Another name for subTextCount, so setting either property changes the same value.
		/// </summary>
		public int TitleLength
		{
			get {return subTextCount;}
			set {subTextCount = value;}
		}


		public string ShowMode	
		{
			get { return showMode;}
			set { showMode=value;}
		}

		public int IntroTextCount
		{
			get { return introTextCount;}
			set{ introTextCount=value;}
		}
	}
}
