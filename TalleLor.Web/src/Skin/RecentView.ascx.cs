/*
 * User control listing the goods a visitor has recently viewed, read through
 * User.GetRecentViewGoodsCookie. Page_Load binds the repeater, and the item handler turns each row
 * into a product link. The number of rows and the link text length come from properties, and each
 * defaults to 10 when left at 0.
 */
namespace TalleLor.Web.Skin
{
    using TalleLor.Components;
    using TalleLor.Components.Business;
    using TalleLor.Components.WebBase;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class RecentView : CalveLiaControl, ILinkStyle
    {
        /// <summary>
        /// Holds the current row only while ItemDataBound runs.
        /// </summary>
        private DataRowView drv;
        private int rowsCount = 0;
        private int subTextCount = 0;
        protected Repeater RecentViewGoods;

        private void InitData()
        {
            // Zero means "not set". For example, with RowsCount never assigned, 10 entries are
            // requested and names are cut at the length 10.
            if (this.subTextCount == 0)
            {
                this.subTextCount = 10;
            }
            if (this.rowsCount == 0)
            {
                this.rowsCount = 10;
            }
            base.BinderRepeater(this.RecentViewGoods, User.GetRecentViewGoodsCookie(this.rowsCount));
        }

        private void InitializeComponent()
        {
            this.RecentViewGoods.ItemDataBound += new RepeaterItemEventHandler(this.RecentViewGoods_ItemDataBound);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.InitData();
        }

        private void RecentViewGoods_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                this.drv = (DataRowView) e.Item.DataItem;
                HtmlAnchor control = (HtmlAnchor) e.Item.FindControl("Link");
                // The href is "../../" plus the product link for the row's GoodsID. The name and
                // subTextCount go to BinderHtmlAnchor.
                base.BinderHtmlAnchor(control, this.drv["GoodsName"].ToString(), "../../" + UrlLink.GetProductLink(this.drv["GoodsID"].ToString()), this.subTextCount, false, this.drv["GoodsName"].ToString());
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        public int RowsCount
        {
            set
            {
                this.rowsCount = value;
            }
        }

        public int SubTextCount
        {
            get
            {
                return this.subTextCount;
            }
            set
            {
                this.subTextCount = value;
            }
        }

        /// <summary>
        /// TitleLength and SubTextCount read and write the same field, so setting either changes
        /// both.
        /// </summary>
        public int TitleLength
        {
            get
            {
                return this.subTextCount;
            }
            set
            {
                this.subTextCount = value;
            }
        }
    }
}
