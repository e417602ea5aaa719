/*
 * Application hooks: on start it prepares the scheduled tasks and starts a timer, on any unhandled
 * error it hands over to Error.ExecuteError, and on shutdown it closes the shop database.
 */
using System;
using System.Web;
using System.Web.SessionState;
using TalleLor.Components;
namespace TalleLor.Web
{
	/// <summary>
	/// Global 的摘要说明。
	/// </summary>
	public class Global : HttpApplication
	{
		public Global()
		{
			InitializeComponent();
		}

		protected void Application_Start(Object sender, EventArgs e)
		{
            // Tasks are initialised before the timer exists, since the first callback fires at
            // once (due time 0) and then every TaskInterval milliseconds on a thread-pool thread.
            // Holding the timer in a static field keeps it from being garbage collected.
            TalleLor.Components.Utility.CYVORIATimer.InitTasks();
            //启动单实例任务调度线程
            TalleLor.Components.Utility.CYVORIATimer.TaskTimer = new System.Threading.Timer(
                new System.Threading.TimerCallback(TalleLor.Components.Utility.CYVORIATimer.ExecuteTask),
                null, 0, TalleLor.Components.Utility.CYVORIATimer.TaskInterval);
        }

		protected void Session_Start(Object sender, EventArgs e)
		{

		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_Error(Object sender, EventArgs e)
		{
            TalleLor.Components.Utility.Error.ExecuteError();
		}

		protected void Session_End(Object sender, EventArgs e)
		{

		}

		protected void Application_End(Object sender, EventArgs e)
		{
			Utils.CloseShopDataBase();
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
