/*
 * Side menu control that lists the child categories of the category named by the "gcid" query
 * value. InitData fills in defaults, links the parent category's name and binds up to ListCount
 * children into a repeater. Each item gets a name link and an RSS link. When ShowChild is set,
 * DataBound also rebinds the name and nests a ChildClass01.ascx control for that category,
 * configured from the child settings. The host sets these properties before the load runs.
 */
namespace TalleLor.Web.Skin
{
    using TalleLor.Components;
    using TalleLor.Components.Business;
    using TalleLor.Components.WebBase;
    using System;
    using System.Data;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class SortListLeft : CalveLiaControl, ILinkStyle, IListData
    {
        protected HtmlAnchor ParentName;
        protected Repeater GoodsClassList;
        /// <summary>
        /// The flag is set through TargetBlank and passed both to the anchor binder and to each
        /// nested ChildClass.
        /// </summary>
        private bool flag;
        protected HtmlAnchor ClassRss;
        protected HtmlAnchor ClassName;
        protected Panel ChildClass;
        private bool showChild = false;
        private int listCount = 0;
        private int parentID = 0;
        /// <summary>
        /// The field starts at 10, so the fallback to 12 in InitData applies only when a host sets
        /// SubTextCount or TitleLength to 0.
        /// </summary>
        private int subTextCount = 10;
        private int childListCount = 2;
        private int childSubTextCount = 10;
        private bool onlyShowTwoLayer = false;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.InitData();
        }

        private void InitData()
        {
            // A ListCount of 0, the default, means 10 items.
            if (this.listCount == 0)
            {
                this.listCount = 10;
            }
            if (this.subTextCount == 0)
            {
                this.subTextCount = 12;
            }
            // Without a non-empty "gcid", nothing is bound and the control renders only its static
            // parts; a non-numeric value makes Convert.ToInt32 throw.
            if ((base.Request.QueryString["gcid"] != null) && (base.Request.QueryString["gcid"] != ""))
            {
                Category category = new Category(Convert.ToInt32(base.Request.QueryString["gcid"]));
                // Category names are cut to subTextCount characters and linked two folders up.
                base.BinderHtmlAnchor(this.ParentName, category.Name, "../../" + UrlLink.GetCategoryLink(category.ID.ToString()), this.subTextCount, false);
                base.BinderRepeater(this.GoodsClassList, category.GetChildClass(Convert.ToInt32(base.Request.QueryString["gcid"]), this.listCount));
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.GoodsClassList.ItemDataBound += new RepeaterItemEventHandler(this.GoodsClassList_ItemDataBound);
        }

        private void GoodsClassList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                this.drv = (DataRowView)e.Item.DataItem;
                HtmlAnchor className = (HtmlAnchor)e.Item.FindControl("ClassName");
                base.BinderHtmlAnchor(className, this.drv["ClassName"].ToString(), "../../" + UrlLink.GetCategoryLink(this.drv["ClassID"].ToString()), this.subTextCount, false);
                base.BinderHyperLink((HyperLink)e.Item.FindControl("ArticleClassRss"), null, "../../" + UrlLink.GetGoodsClassRssLink(this.drv["ClassID"].ToString()), true);
                // With ShowChild off, an item gets only its name link and RSS link.
                if (this.showChild)
                {
                    this.DataBound((DataRowView)e.Item.DataItem, (HtmlAnchor)e.Item.FindControl("ClassName"), (Panel)e.Item.FindControl("ChildClass"));
                }
            }
        }

        private void DataBound(DataRowView _drv, HtmlAnchor className, Panel childClass)
        {
            string name = _drv["ClassName"].ToString();
            // The anchor already bound in GoodsClassList_ItemDataBound is bound again, this time
            // with flag and the name passed as an extra argument.
            base.BinderHtmlAnchor(className, name, "../../" + UrlLink.GetCategoryLink(_drv["ClassID"].ToString()), this.subTextCount, this.flag, name);
            // Each item gets its own ChildClass instance, placed in that item's panel, so the
            // child list appears under its parent.
            ChildClass child = (ChildClass)base.LoadControl("ChildClass01.ascx");
            child.ParentID = Convert.ToInt32(_drv["ClassID"]);
            child.Flag = this.flag;
            child.ListCount = this.childListCount;
            child.SubTextCount = this.childSubTextCount;
            // HaveMenu takes the OnlyShowTwoLayer value.
            child.HaveMenu = this.OnlyShowTwoLayer;
            childClass.Controls.Add(child);
        }

        public bool ShowChild
        {
            get { return this.showChild; }
            set { this.showChild = value; }
        }

        public int ParentID
        {
            set { this.parentID = value; }
        }

        public int ListCount
        {
            get { return this.listCount; }
            set { this.listCount = value; }
        }

        public int SubTextCount
        {
            get { return this.subTextCount; }
            set { this.subTextCount = value; }
        }

        /// <summary>
        /// TitleLength and SubTextCount share one field, so setting either changes both.
        /// </summary>
        public int TitleLength
        {
            get { return this.subTextCount; }
            set { this.subTextCount = value; }
        }

        /// <summary>
        /// This write-only setter feeds flag, which is used when anchors are bound and when child
        /// controls are configured.
        /// </summary>
        public bool TargetBlank
        {
            set { this.flag = value; }
        }

        public int ChildListCount
        {
            set { this.childListCount = value; }
        }

        public int ChildSubTextCount
        {
            set { this.childSubTextCount = value; }
        }

        public bool OnlyShowTwoLayer
        {
            get { return this.onlyShowTwoLayer; }
            set { this.onlyShowTwoLayer = value; }
        }
    }
}
