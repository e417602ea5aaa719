using System.Web.UI;
using System.Web.UI.WebControls;

namespace TalleLor.Controls
{
    /// <summary>
    /// 帮助提示：只显示其 Text。
    /// </summary>
    [ToolboxData("<{0}:HelpTip runat=server></{0}:HelpTip>")]
    public class HelpTip : Label
    {
    }
}
