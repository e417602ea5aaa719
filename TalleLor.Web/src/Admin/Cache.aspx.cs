/*
 * Lists the cached entries that CacheConfig reports and lets an admin remove them one at a time.
 * Page_Load checks the CacheAdmin authority and rebinds on every request. Each bound row gets a
 * confirm prompt on its last cell, and its link button carries the entry's CacheKey.
 * ListCache_ItemCommand passes that key to Cache.Remove and then rebinds.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components.WebBase;
using TalleLor.Components.Configs;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// Cache 的摘要说明。
	/// </summary>
	public class AdminCache : CalveLiaAdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;	
		protected System.Web.UI.WebControls.DataGrid ListCache;
		protected System.Web.UI.WebControls.Label NoCache;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			CheckAuth(Components.Business.AuthorityName.CacheAdmin);
			DataBindCacheList();
		}

		private void DataBindCacheList()
		{
			CacheConfig cc = new CacheConfig();
			ListCache.DataSource = cc.GetCache();
			ListCache.DataBind();
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ListCache.ItemCommand += new DataGridCommandEventHandler(ListCache_ItemCommand);
			this.ListCache.ItemDataBound += new DataGridItemEventHandler(ListCache_ItemDataBound);

		}
		#endregion

		private void ListCache_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				e.Item.Cells[e.Item.Cells.Count - 1].Attributes.Add("onclick","if(!confirm('您确认要清除该缓存吗？'))return false");
				TalleLor.Components.Configs.CacheConfig.CachedItem ci = (TalleLor.Components.Configs.CacheConfig.CachedItem)e.Item.DataItem;
				e.Item.Cells[0].Text = ci.CacheType;
				LinkButton btn = (LinkButton)e.Item.Cells[1].Controls[0];
				if (btn != null) btn.CommandArgument = ci.CacheKey;
				// NoCache is hidden as soon as any data row binds, so it stays visible only while
				// the list is empty.
				if (NoCache != null) NoCache.Visible = false;
			}
		}

		private void ListCache_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			Cache.Remove(e.CommandArgument.ToString());
			// Rebinds so the grid is rebuilt from GetCache() after the removal.
			DataBindCacheList();
		}
	}
}
