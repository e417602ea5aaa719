/*
 * Lists goods categories as links, each with an RSS link and an optional nested child-category
 * control. The output is cached for 300 seconds per gcid value and shared across pages. InitData
 * picks either the top-level categories plus a client script for the two-layer menu, or the
 * categories chosen by gcid. It binds them to whichever of the Repeater and DataList the skin
 * declares. Both item handlers pass each row to DataBound, which builds the links and may add a
 * ChildClass.ascx control.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
    [System.Web.UI.PartialCaching(300, "gcid", null, null, true)]
	public partial class GoodsSortList : CalveLiaControl, ILinkStyle

	{
        #region 变量
        private bool onlyShowTwoLayer = false;
		/// <summary>
		/// Holds the TargetBlank setting. It decides whether category links open in a new window
		/// and is passed on to child controls.
		/// </summary>
		private bool flag;
		private int listCount = 0;
		private int parentID = 0;
		private int subTextCount = 0;
		private int childListCount = 0;
		private int childSubTextCount = 0;
		#endregion
		
		#region 属性

        protected Repeater GoodsSortRepeater;
        protected DataList GoodsSortDataList;

        /// <summary>
        /// 设置父类id
        /// </summary>
		public int ParentID
		{
			set { parentID  = value;}
		}
		
		/// <summary>
		/// 设置或者获取显示数量
		/// </summary>
		public int ListCount
		{
			get { return listCount; }
			set { listCount = value; }
		}
		/// <summary>
		/// 设置或获取标题长度
		/// </summary>
		public int SubTextCount
		{
			get { return subTextCount; }
			set { subTextCount = value; }
		}
		/// <summary>
		/// 设置或获取标题长度
		/// </summary>
		public int TitleLength
		{
			// TitleLength and SubTextCount read and write the same field.
			get { return subTextCount; }
			set { subTextCount = value; }
		}
		
		/// <summary>
		/// 设置或获取是否在新页面打开链接
		/// </summary>
		public bool TargetBlank
		{
			set { flag = value; }
		}
		
		/// <summary>
		/// 设置或获取子类商品显示数量
		/// </summary>
		public int ChildListCount
		{
			set { childListCount = value; }
		}
		
		/// <summary>
		/// 设置或获取子类商品标题长度
		/// </summary>
		public int ChildSubTextCount
		{
			set { childSubTextCount = value; }
		}
		
		/// <summary>
		///  设置是否只显示两层类别
		/// </summary>
		public bool OnlyShowTwoLayer
		{
			get { return onlyShowTwoLayer; }
			set { onlyShowTwoLayer = value; }
		}
				
		#endregion
		
		#region Page_Load
		protected void Page_Load(object sender, System.EventArgs e)
        {			

			InitData();			
		}

		#region InitData
		private void InitData()
		{
			// An unset title length of zero becomes 12.
			if (subTextCount == 0)
			{
				subTextCount = 12;
			}
			//获取类别
			Category product = new Category();			
		    DataTable dt;
            if (OnlyShowTwoLayer)
            {
        
                //加载商品类别列表
                dt = product.GetChildClass(0, 1000, false);//取出最高层类别
                // Registers the category list script under the key GoodsSort, so a second
                // registration with that key is ignored. It adds the two-layer flag and a category
                // link template containing the $classid$ placeholder.
                this.Page.RegisterClientScriptBlock("GoodsSort", product.GetListForScript() + "<script>var onlyShowTowLayer = true;var goodsSortFileName=\"" + UrlLink.GetGoodsSortLink("$classid$") + "\";</script><script src='js/foreShowJC.js'></script><script src='js/CyvoriaClass.js'></script>");
            }
            else
            {
                //加载普通类别列表
                parentID = Convert.ToInt32(Request.QueryString["gcid"]);
                // In this branch parentID always comes from gcid and overrides any ParentID set in
                // markup. Convert.ToInt32 turns a missing gcid into 0 and throws on non-numeric
                // text.
                if (parentID == 0)
                {
                    dt = product.GetChildClass(parentID, ListCount, false);
                }
                else
                {
                    // A nonzero gcid shows only that category; for example, gcid=5 gives the
                    // single row for class 5.
                    dt = product.GetGoodsClassByIDs(new int[] { parentID });
                }
                
            }
			// Both controls are bound, and the skin template decides which one exists;
			// InitializeComponent only wires handlers for a control that is not null.
			BinderRepeater(GoodsSortRepeater, dt);
            BinderRepeater(GoodsSortDataList, dt);       
		}
		#endregion
		#endregion
		
		#region Web 窗体设计器生成的代码
	
		
		#region OnInit
		protected override void OnInit(EventArgs e)
		{
		
			InitializeComponent();
			base.OnInit(e);
		}
		/// <summary>
		/// Besides hooking the item handlers, this sets the control's ID to GoodsLi.
		/// </summary>
		private void InitializeComponent()
		{
			//对repeater进行捆绑
            if (GoodsSortRepeater != null) GoodsSortRepeater.ItemDataBound += new RepeaterItemEventHandler(GoodsLi_ItemDataBound);
            if (GoodsSortDataList != null) GoodsSortDataList.ItemDataBound += new DataListItemEventHandler(GoodsDataList_ItemDataBound);

			this.ID = "GoodsLi";
		}
		#endregion
		
		#region GoodsLi_ItemDataBound
		private void GoodsLi_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				DataBound((DataRowView)e.Item.DataItem,
					(HtmlAnchor)e.Item.FindControl("ClassName"),
					(Panel)e.Item.FindControl("ChildClass"),
					(HyperLink)e.Item.FindControl("Rss"));//数据绑定
			}
		}
		#endregion
		
		//绑定数据
		private void DataBound(DataRowView _drv, HtmlAnchor className, Panel childClass, HyperLink h)
		{
			string _className = _drv["ClassName"].ToString();
			//链接
			BinderHtmlAnchor(className, _className, "../../"+UrlLink.GetCategoryLink(_drv["ClassID"].ToString()), subTextCount ,flag,_className);
			//RSS
			BinderHyperLink(h,null,"../../"+UrlLink.GetGoodsClassRssLink(_drv["ClassID"].ToString()),true);

			//显示子类
			if (childClass!=null)
			{
				// Each category row gets a new ChildClass control, with that row's ClassID as
				// parent and HaveMenu taken from OnlyShowTwoLayer.
				ChildClass childClassCount = (ChildClass)LoadControl("ChildClass.ascx");
				childClassCount.ParentID = Convert.ToInt32(_drv["ClassID"]);
				childClassCount.Flag = flag;
				childClassCount.ListCount = childListCount;
				childClassCount.SubTextCount = childSubTextCount;
                childClassCount.HaveMenu = OnlyShowTwoLayer;
				childClass.Controls.Add(childClassCount);
			}
		}

        private void GoodsDataList_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                DataBound((DataRowView)e.Item.DataItem,
                    (HtmlAnchor)e.Item.FindControl("ClassName"),
                    (Panel)e.Item.FindControl("ChildClass"),
                    (HyperLink)e.Item.FindControl("Rss"));
            }
        }
		#endregion
	}
}
