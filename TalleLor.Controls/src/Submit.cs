using System.Web.UI;

namespace TalleLor.Controls
{
    /// <summary>
    /// 后台保存按钮：同 WebSubmit，另以 EditId 记住正在编辑的记录编号（0 为新增），跨回发保留。
    /// </summary>
    [ToolboxData("<{0}:Submit runat=server></{0}:Submit>")]
    public class Submit : WebSubmit
    {
        /// <summary>
        /// 编辑的编号
        /// </summary>
        public int EditId
        {
            get { return ViewState["EditId"] == null ? 0 : (int)ViewState["EditId"]; }
            set { ViewState["EditId"] = value; }
        }
    }
}
