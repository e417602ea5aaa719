/*
 * A page whose load handler only sets its Literal to a fixed test string.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace TalleLor.Web
{
	/// <summary>
	/// t2 的摘要说明。
	/// </summary>
	public class t2 : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Literal Literal1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
            Literal1.Text="测试";
		}
	}
}
