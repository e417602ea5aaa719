/*
 * Cached control that lists picture links in a repeater. InitData asks Link.GetPicLink for
 * ListCount rows, or 10 when ListCount is 0. Each row binds its anchor to LinkUrl and its image to
 * the path in LinkName, rewritten relative to two folders up, with LinkTitle as the image text.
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

    /// <summary>
    /// The output is cached for 300 seconds; the final true makes one cached copy shared across the
    /// pages that use the control.
    /// </summary>
    [PartialCaching(300, null, null, null, true)]
    public class ImageLink : CalveLiaControl, IListData
    {
        protected Repeater ImgLinkList;
        private int listCount = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.InitData();
        }

        private void InitData()
        {
            // Zero is both the field default and the fallback trigger, so a host that leaves
            // ListCount unset gets 10 rows.
            if (this.listCount == 0)
            {
                this.listCount = 10;
            }
            Link link = new Link();
            base.BinderRepeater(this.ImgLinkList, link.GetPicLink(this.listCount));
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.ImgLinkList.ItemDataBound += new RepeaterItemEventHandler(this.ImgLinkList_ItemDataBound);
        }

        private void ImgLinkList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                this.drv = (DataRowView)e.Item.DataItem;
                HtmlAnchor anchor = (HtmlAnchor)e.Item.FindControl("ImageLinkUrl");
                base.BinderHtmlAnchor(anchor, this.drv["LinkUrl"].ToString(), true);
                HtmlImage image = (HtmlImage)e.Item.FindControl("ImageLink");
                // Backslashes become slashes, and a leading slash is replaced with "../../". For
                // example, "/upload/a.gif" becomes "../../upload/a.gif". Paths of length 0 or 1
                // are left as they are.
                string path = this.drv["LinkName"].ToString().Replace("\\", "/");
                if (path.Length > 1)
                {
                    if (path[0] == '/')
                    {
                        path = "../../" + path.Substring(1);
                    }
                }
                // The image gets the fixed values "31" and "88" along with its path and title.
                base.BinderHtmlImage(image, path, "31", "88", this.drv["LinkTitle"].ToString());
            }
        }

        public int ListCount
        {
            get { return this.listCount; }
            set { this.listCount = value; }
        }
    }
}
