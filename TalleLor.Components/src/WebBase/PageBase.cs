/*
 * Base page that starts a shared background task timer during the first page initialisation and
 * routes rendering through wrapping writers.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;

namespace TalleLor.Components.WebBase
{
	public class PageBase : System.Web.UI.Page
	{
		protected override void OnInit(EventArgs e)
		{
			if(!CYVORIATimer.IsInited)
			{
				string tt=Utils.SiteRootAndPath.ToString();
				CYVORIATimer.InitTasks();

				// The first task run comes 5000 ms after creation, then repeats every
				// TaskInterval.
				CYVORIATimer.TaskTimer = new System.Threading.Timer(new System.Threading.TimerCallback(CYVORIATimer.ExecuteTask),
					null,5000,CYVORIATimer.TaskInterval);
			}
            
            if (Config.IsComplexFont)
            {
            }
			base.OnInit(e);
		}

		protected override void Render(HtmlTextWriter writer) 
		{
			// The wrapper type follows the writer the framework supplied.
			if(writer is Html32TextWriter)
				writer = new ToHtml32TextWriter(writer);
			else
				writer = new ToHtmlTextWriter(writer);

			base.Render(writer);
		}
	}
}
