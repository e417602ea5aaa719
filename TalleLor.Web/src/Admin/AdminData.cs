/*
 * Admin page that backs up and compacts the Access database file. SQL Server sites get a script
 * alert and are sent back. On first load it proposes a backup name from today's date and shows the
 * file size. BackUp_Click copies the database into the backup folder. Reduce_Click compacts it
 * through the JRO COM engine into tempdb.mdb, swaps that file in and shows the new size.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Data.OleDb;
using TalleLor.Components;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// AdminData 的摘要说明。
	/// </summary>
	public class AdminData :CalveLiaAdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox BackUpUrl;
		protected System.Web.UI.WebControls.Button BackUp;
		protected System.Web.UI.WebControls.Label error;
		protected System.Web.UI.WebControls.Label Data1;
		protected System.Web.UI.WebControls.Label Data2;
		protected System.Web.UI.WebControls.Button Reduce;
		protected System.Web.UI.WebControls.Label Success;
	

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(TalleLor.Components.Utils.GetCurrentDataBaseType() == DataBaseType.MSSqlServer) 
			{
				// Response.End stops the page so neither action runs for SQL Server.
				Response.Write("<script>alert('MSSQL暂时不支持在线备份');history.go(-1)</script>");
				Response.End();
			}
		
			if(!Page.IsPostBack)
			{
				// The suggested name ends in ".cs", and BackUp_Click adds ".config" after it.
				BackUpUrl.Text=DateTime.Now.Date.ToShortDateString()+".cs";
				
				FileInfo SiteData=new FileInfo(TalleLor.Components.Utils.DataBasePath);
				Data1.Text=TalleLor.Components.Business.SFile.GetFileSizeForString(SiteData.Length);
			}
		}


		#region Web 窗体设计器生成的代码

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
			this.IsHaveAuth();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.BackUp.Click+=new EventHandler(BackUp_Click);
			this.Reduce.Click+=new EventHandler(Reduce_Click);
		}
		#endregion

		private void IsHaveAuth()
		{
			base.CheckAuth(TalleLor.Components.Business.AuthorityName.CompactMdb);
		}
		/// <summary>
		/// 备份
		/// </summary>
		private void BackUp_Click(object sender, EventArgs e)
		{
			try
			{
				string DataBaseFile=TalleLor.Components.Utils.DataBasePath;
				string BackPath=TalleLor.Components.Utils.DataBaseBackUpPath;
				if (!Directory.Exists(BackPath))
				{
				TalleLor.Components.Business.SFile.CreateDirectory(BackPath);
				}
				// Slashes and backslashes are stripped from the entered name, so "x/y.cs" becomes
				// "xy.cs.config". The name is appended directly, so DataBaseBackUpPath must end
				// with a separator.
				BackPath=BackPath +BackUpUrl.Text.Replace("/","").Replace( "\\","")+".config";
				// Overwrite is on, so a backup with the same name is replaced.
				File.Copy( DataBaseFile ,BackPath,true);
				FileInfo LogFile=new FileInfo(BackPath);
				// Stamps the copy with the time of the backup.
				LogFile.LastWriteTime=DateTime.Now;

				error.Text="数据库备份成功！";
			}
			catch(Exception ex)
			{
				// Any failure message is shown in the error label instead of the success text.
				error.Text=ex.Message;
			}
		}
		/// <summary>
		/// 压缩
		/// </summary>
		private void Reduce_Click(object sender, EventArgs e)
		{
			try
			{
				// Clears a temp file left by an earlier attempt. File.Delete does nothing if the
				// file is absent.
				File.Delete(TalleLor.Components.Utils.DataBasePathFolder+"tempdb.mdb");  
				
				string TryUrl=TalleLor.Components.Utils.DataBasePath;
				string TryFolder=TalleLor.Components.Utils.DataBasePathFolder;
				
				object jro=System.Activator.CreateInstance(System.Type.GetTypeFromProgID("JRO.JetEngine"));
				// CompactDatabase takes the source connection and a destination connection that
				// creates the temp file with Engine Type 5.
				object[] TempData={TalleLor.Components.Utils.MasterConnectionString,
									  "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +TryFolder+ "tempdb.mdb;Jet OLEDB:Engine Type=5"};
				
				// The connection is closed before compacting, and again on failure.
				TalleLor.Components.Utils.CloseShopDataBase();

				jro.GetType().InvokeMember("CompactDatabase",System.Reflection.BindingFlags.InvokeMethod,null,jro,TempData);
				// The original is deleted only after CompactDatabase returns. The compacted copy
				// then takes its name.
				File.Delete(TryUrl);
				File.Move(TryFolder+"tempdb.mdb",TryUrl);
				
				System.Runtime.InteropServices.Marshal.ReleaseComObject (jro); 

				Success.Text="数据库压缩成功！";
				
				FileInfo SiteData=new FileInfo(TalleLor.Components.Utils.DataBasePath);
				Data2.Text=TalleLor.Components.Business.SFile.GetFileSizeForString(SiteData.Length);
			}
			catch
			{
				// Any failure closes the connection and asks the user to retry.
				TalleLor.Components.Utils.CloseShopDataBase();
				Success.Text="请稍候重试!";
			}
		}
	}
}
