using System.Web.UI;
using System.Web.UI.WebControls;

namespace TalleLor.Controls
{
    /// <summary>
    /// 数据列表（DataList）。
    /// </summary>
    [ToolboxData("<{0}:PageDataList runat=server></{0}:PageDataList>")]
    public class PageDataList : DataList
    {
    }
}
