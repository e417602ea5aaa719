using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace TalleLor.Web.Setup.Controls
{
	/// <summary>
	///		Setup1 的摘要说明。
	/// </summary>
    public class setup1 : System.Web.UI.UserControl
    {
    }
}
