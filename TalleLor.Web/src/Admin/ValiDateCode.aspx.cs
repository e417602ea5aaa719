/*
 * Code-behind for a page whose behavior comes entirely from ValidateCodeBase; it only declares the
 * Form1 form field.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using System.Drawing.Imaging;
namespace TalleLor.Web.Admin
{
	/// <summary>
	/// Summary description for ValiDateCode.
	/// </summary>
	public partial class ValiDateCode : ValidateCodeBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
	}
}
