using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TalleLor.Controls
{
    /// <summary>
    /// 状态图片按钮：State 为 true 显示“是”图标，否则“否”图标；点击时引发其 CommandName/CommandArgument 命令（在表格中即 RowCommand）。
    /// </summary>
    [ToolboxData("<{0}:StatePic runat=server></{0}:StatePic>")]
    public class StatePic : ImageButton
    {
        /// <summary>
        /// 状态
        /// </summary>
        public bool State
        {
            get { return ViewState["State"] != null && (bool)ViewState["State"]; }
            set { ViewState["State"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            ImageUrl = VirtualPathUtility.ToAbsolute(State ? "~/Admin/images/icon_yes.gif" : "~/Admin/images/ico_no.gif");
            base.Render(writer);
        }
    }
}
