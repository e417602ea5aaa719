/*
 * Lists the backup files found in Utils.DataBaseBackUpPath and lets an administrator delete one or
 * copy it over the live database. Access is checked in OnInit, before Page_Load runs. The list is
 * built by hand from the directory into a DataTable keyed by file name. It is bound on the first
 * request and again after every command.
 */
namespace TalleLor.Web.Admin
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data;
	using System.IO;
    using TalleLor.Components;
    using TalleLor.Components.WebBase;
	using TalleLor.Components.Utility;
    using TalleLor.Components.Business;

	/// <summary>
	///		AdminRestoreData 的摘要说明。
	/// </summary>
	public class AdminRestoreData : CalveLiaAdminPage
	{
        /// <summary>
        /// 表单
        /// </summary>
		protected HtmlForm Form1;
        /// <summary>
        /// 列表数据
        /// </summary>
		protected DataGrid ListData;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack) LoadData();
		}

		#region Overrides
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
			// Runs after base.OnInit on every request, so the AdminData check comes before any
			// listing, deleting or restoring.
			IsHaveAuth();
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ListData.ItemCreated += new DataGridItemEventHandler(ListData_ItemCreated);
			this.ListData.ItemCommand += new DataGridCommandEventHandler(ListData_ItemCommand);
			this.ListData.ItemDataBound += new DataGridItemEventHandler(ListData_ItemDataBound);

		}
		#endregion
	
		#region methods
		private void IsHaveAuth()
		{
			CheckAuth(AuthorityName.AdminData);
		}
		/// <summary>
		/// 显示数据
		/// </summary>
		private void LoadData()
		{
			try
			{
				string DbBackupPath=Utils.DataBaseBackUpPath;
				DataRow dr;
				DataTable dt=new DataTable();
				dt.Columns.Add("DataBaseName");
				dt.Columns.Add("DataBaseSize");
				dt.Columns.Add("DataBaseJoinDate");


				DirectoryInfo directoryInfo =new DirectoryInfo(DbBackupPath); 
				// A missing backup directory is created so that GetFiles below has a directory to
				// read.
				if (!directoryInfo.Exists) SFile.CreateDirectory(directoryInfo.FullName); 
				
				FileInfo[] fileInfoes=directoryInfo.GetFiles();
				foreach(FileInfo fileInfo in fileInfoes)
				{
					dr=dt.NewRow();
					dr["DataBaseName"]=fileInfo.Name.Replace(DbBackupPath,"");
					dr["DataBaseSize"]=fileInfo.Length;
					dr["DataBaseJoinDate"]=fileInfo.LastWriteTime;
				
					dt.Rows.Add(dr);
				}
				// Sorting the default view is enough, because the grid binds to that view.
				dt.DefaultView.Sort="DataBaseJoinDate DESC";
				ListData.DataSource=dt;
				ListData.DataKeyField="DataBaseName";
				ListData.DataBind();
			}
			catch(System.Exception e)
			{
				// If listing fails, the error text is written into the response and the grid is
				// left unbound.
				Response.Write(e.Message);
			}

		}
		#endregion

		private void ListData_ItemCreated(object sender, DataGridItemEventArgs e)
		{
			if ((e.Item.ItemType==ListItemType.Item)||
				(e.Item.ItemType==ListItemType.AlternatingItem)||
				(e.Item.ItemType==ListItemType.EditItem)||
				(e.Item.ItemType==ListItemType.SelectedItem))
			{
				Utils.SetRowColor(e);
				e.Item.Cells[0].Attributes.Add("style","padding-left:10px");
				e.Item.Cells[1].Attributes.Add("style","padding-left:10px");
			}

		}

		private void ListData_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if ((e.Item.ItemType==ListItemType.Item)||
				(e.Item.ItemType==ListItemType.AlternatingItem)||
				(e.Item.ItemType==ListItemType.EditItem)||
				(e.Item.ItemType==ListItemType.SelectedItem))
			{
                LinkButton lkb = (LinkButton)e.Item.Cells[e.Item.Cells.Count - 1].FindControl("Restore");
				// Cell 2 holds the file's last write time, so the prompt names the point after
				// which data will be lost.
				lkb.Attributes.Add("onclick","return confirm('"+e.Item.Cells[2].Text+" 以后添加的数据将丢失,您真的要恢复数据库吗?');");
				string fileName=e.Item.Cells[0].Text;
				// Only the displayed name changes; DataKeys still hold the real file name that
				// ItemCommand uses.
				fileName=fileName.ToLower().Replace(".config","");
				e.Item.Cells[0].Text=fileName;
                lkb = (LinkButton)e.Item.Cells[e.Item.Cells.Count - 1].FindControl("Del");
				lkb.Attributes.Add("onclick","return confirm('您真的要此备份吗？');");
				// The size is stored in bytes and shown in kilobytes with two decimals, so 2048
				// becomes "2.00K".
				e.Item.Cells[1].Text=((Convert.ToSingle(e.Item.Cells[1].Text)/(1024)).ToString("n"))+"K";
				
			}

		}

		private void ListData_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			// Builds the full path from the backup folder and the row's key, then closes the shop
			// database before any file is touched.
			string dbbackuppath=Utils.DataBaseBackUpPath+ListData.DataKeys[e.Item.ItemIndex];

			//关闭数据库
            Utils.CloseShopDataBase();

			try
			{
				if(e.CommandName=="Del")
				{
					File.Delete(dbbackuppath);
				}
				else
				{
					// Any command other than Del restores the backup, which overwrites the live
					// database file.
					File.Copy(dbbackuppath, Utils.DataBasePath,true);
					MessageBox.Show(this,"数据库恢复成功");
				}
			}
			catch
			{
				// A failed delete shows the same message as a failed restore.
				MessageBox.Show(this,"数据库恢复失败，请稍候重试！");
			}
			LoadData();
		}

	}
}
