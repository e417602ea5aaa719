/*
 * Adds an Explain literal to CalveLiaControl for derived controls.
 */
using System.Web.UI.WebControls;

namespace TalleLor.Components.WebBase
{
	/// <summary>
	/// CYVORIAExtendControl 的摘要说明。
	/// </summary>
	public class CYVORIAExtendControl:CalveLiaControl
	{
		protected System.Web.UI.WebControls.Literal Explain;	
	}
}
