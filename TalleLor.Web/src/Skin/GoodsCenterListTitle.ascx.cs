/*
 * Shows the title of the goods list chosen by the type query value, taken from one of three
 * settable title properties. The PartialCaching attribute caches the output for 300 seconds per
 * distinct type value and shares it across pages, so one cached title per type is served wherever
 * the control appears.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using TalleLor.Components.Business;

namespace TalleLor.Web.Skin
{
	using TalleLor.Components.WebBase;

	/// <summary>
	///		GoodsCenterListTitle 的摘要说明。
	/// </summary>
	[PartialCaching(300,"type",null,null,true)]
	public class GoodsCenterListTitle : CalveLiaControl
	{
		protected System.Web.UI.WebControls.Literal ListTitle;

		#region 属性
		/// <summary>
		/// Each title is a plain stored value; a null title renders as empty text.
		/// </summary>
		private string allGoodsTitle;
        /// <summary>
        /// 商品展厅所有商品显示标题
        /// </summary>
        public string AllGoodsTitle
        {
            get { return allGoodsTitle; }
            set { allGoodsTitle = value; }
        }
        private string goodsAtSaleTitle;
        /// <summary>
        /// 商品展厅特价商品显示标题
        /// </summary>
        public string GoodsAtSaleTitle
        {
            get { return goodsAtSaleTitle; }
            set { goodsAtSaleTitle = value; }
        }
        private string recommendGoodsTitle;
        /// <summary>
        /// 商品展厅推荐商品显示标题
        /// </summary>
        public string RecommendGoodsTitle
        {
            get { return recommendGoodsTitle; }
            set { recommendGoodsTitle = value; }
        }
		#endregion

		#region 页面加载
		protected void Page_Load(object sender, System.EventArgs e)
		{
            // A skin without the ListTitle literal leaves the control empty instead of failing.
            if (ListTitle != null)
            {
                InitData();
            }
		}
		#endregion

        #region 加载数据
        private void InitData()
        {
            // "0" selects the sale title, "1" the recommended title, and anything else, including
            // no type, the all-goods title; this key is also the cache's vary-by parameter.
            string type = base.Request.QueryString["type"];
            switch (type)
            {
                case "0":
                    ListTitle.Text = GoodsAtSaleTitle;
                    break;
                case "1":
                    ListTitle.Text = RecommendGoodsTitle;
                    break;
                default:
                    ListTitle.Text = AllGoodsTitle;
                    break;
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
			

		}
		#endregion
	}
}
