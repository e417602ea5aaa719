/*
 * Renders the help category menu. On each load, InitData binds the help classes from HelpCategory
 * to the ClassList repeater. ClassList_ItemDataBound, which is wired in InitializeComponent during
 * OnInit, turns each row into a link. PartialCaching(300) lets ASP.NET reuse the rendered output
 * for 300 seconds instead of running the control again.
 */
namespace TalleLor.Web.Skin
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using TalleLor.Components;
    using TalleLor.Components.Business;
    using TalleLor.Components.WebBase;

    [PartialCaching(300)]
    public partial class HelpLeftMenu : CalveLiaControl
    {
        protected System.Web.UI.WebControls.Repeater ClassList;
        protected System.Web.UI.HtmlControls.HtmlAnchor ClassLink;

        protected void Page_Load(object sender, EventArgs e)
        {
            InitData();
        }

        private void InitData()
        {
            HelpCategory helpCategory = new HelpCategory();

            //读取栏目信息表数据
            BinderRepeater(ClassList, helpCategory.GetHelpClass());

        }

        protected override void OnInit(EventArgs e)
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
            this.ClassList.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.ClassList_ItemDataBound);
        }

        private void ClassList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {


            // Header, footer and separator items carry no data row, so only item and
            // alternating-item rows are bound.
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                drv = (DataRowView)e.Item.DataItem;


                HtmlAnchor helpLink = (HtmlAnchor)e.Item.FindControl("ClassLink");

                // The link text is the ClassName column, and the href is the ClassID-based link
                // prefixed with "../../", two folder levels up.
                BinderHtmlAnchor(helpLink, drv["ClassName"].ToString(), "../../" + UrlLink.GetHelpClassLink(drv["ClassID"].ToString()), false);

            }
        }

    }
}
