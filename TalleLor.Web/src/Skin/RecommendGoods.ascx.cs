/*
 * Output-cached user control showing recommended products. InitData asks Product for showCount
 * commended rows, taking the count from IndexConfig when it is 0, and binds them. For each item,
 * the handler loads the display control named by showMode, hands it the row and the text lengths,
 * and inserts "<tr></tr>" after every listCount items. When there are items, the footer's content
 * is removed. The "more" literal gets the goods-centre link.
 */
namespace TalleLor.Web.Skin
{
    using TalleLor.Components;
    using TalleLor.Components.Business;
    using TalleLor.Components.Configs;
    using TalleLor.Components.WebBase;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Caches the rendered output for 300 seconds. The final true shares the cached copy across
    /// pages that use the control.
    /// </summary>
    [PartialCaching(300, null, null, null, true)]
    public class RecommendGoods : CalveLiaControl, ILinkStyle, IListData
    {
        private int introTextCount = 20;
        /// <summary>
        /// Position within the current row of cells. It starts at 1 and is reset when a row fills.
        /// </summary>
        private int index = 1;
        private int listCount = 0;
        private string showMode = "AGood.ascx";
        private int showCount = 0;
        private int subTextCount = 0;
        protected Repeater RecommendGoodsList;
        protected Literal MoreLinkUrl;

        private void InitData()
        {
            if (this.listCount == 0)
            {
                this.listCount = 4;
            }
            Product product = new Product();
            if (this.showCount == 0)
            {
                IndexConfig config = new IndexConfig();
                this.showCount = config.RecommendGoodsCount;
            }
            DataTable commendGoods = product.GetCommendGoods(this.showCount);
            // A null or empty result leaves the repeater unbound, so li_ItemDataBound never runs.
            if ((commendGoods != null) && (commendGoods.Rows.Count > 0))
            {
                this.RecommendGoodsList.DataSource = commendGoods;
                this.RecommendGoodsList.DataBind();
            }
            // The literal is checked for null before use.
            if (this.MoreLinkUrl != null)
            {
                this.MoreLinkUrl.Text = UrlLink.GetGoodsCenterLink("1");
            }
        }

        private void InitializeComponent()
        {
            this.RecommendGoodsList.ItemDataBound += new RepeaterItemEventHandler(this.li_ItemDataBound);
        }

        private void li_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                DataRowView dataItem = (DataRowView) e.Item.DataItem;
                Panel control = (Panel) e.Item.FindControl("AGood");
                // The loaded control is cast to AGood, so showMode must name a control whose class
                // is AGood or derives from it.
                AGood child = (AGood) base.LoadControl(this.showMode);
                child.LoadGoodsInfo(dataItem);
                child.SubTextCount = this.subTextCount;
                child.IntroTextCount = this.IntroTextCount;
                control.Controls.Add(child);
                // With listCount 4, index runs 1, 2, 3, 4. On item 4 the test passes, the
                // "<tr></tr>" is added and index returns to 1, so breaks follow items 4, 8 and so
                // on.
                if (this.index >= this.listCount)
                {
                    this.index = 0;
                    e.Item.Controls.Add(new LiteralControl("<tr></tr>"));
                }
                this.index++;
            }
            // At footer time Items.Count counts the items already created. When there are any, the
            // footer's controls are removed.
            if ((e.Item.ItemType == ListItemType.Footer) && (this.RecommendGoodsList.Items.Count != 0))
            {
                e.Item.Controls.Clear();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.InitData();
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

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

        public int ShowCount
        {
            set
            {
                this.showCount = value;
            }
        }

        public string ShowMode
        {
            set
            {
                this.showMode = value;
                // An empty string restores the default "AGood.ascx". A null value is stored
                // unchanged.
                if (this.showMode == "")
                {
                    this.showMode = "AGood.ascx";
                }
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
        /// TitleLength shares subTextCount with SubTextCount.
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

        public int IntroTextCount
        {
            get
            {
                return this.introTextCount;
            }
            set
            {
                this.introTextCount = value;
            }
        }
    }
}
