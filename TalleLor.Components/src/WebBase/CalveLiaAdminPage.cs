/*
 * Base class for admin pages. Its OnInit sets the folder layer, checks the admin login read from
 * the cookie (clearing it and redirecting on failure), refreshes the last activity time, registers
 * the top menu scripts and may redirect to the key check page, all before base.OnInit runs.
 * Subclasses change this by overriding SetLayer, IsMain and IsCheckCDKeyPage. It also offers
 * authority checks, control helpers and empty grid styling.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;

using TalleLor.Components.Utility;
using TalleLor.Components.Business;
namespace TalleLor.Components.WebBase
{
	/// <summary>
	/// 后台管理所有页面的基本性操作，包括权限验证，页面布局，点击需要双击后等各种操作
	/// </summary>
	public class CalveLiaAdminPage : CalveLiaPage
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public CalveLiaAdminPage()
		{
		}

		/// <summary>
		/// Built from the cookie on first access to CurrentAdmin, once per page instance.
		/// </summary>
		Admin currentAdmin;
		protected DataTable Dt=null;
		private DataRow[] drl=null;
		private DataRowView drv=null;

		/// <summary>
		/// 重载的OnInit函数
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{
			// 根据传入的文件夹层级确定路径。
			SetLayer();
			// 检查登录确定权限。
			if (!Admin.CheckAdminLogin(CurrentAdmin)) 
			{
				// The cookie is cleared before redirecting, so a failed login leaves no stale
				// session.
				Admin.ClearCookie();
				Admin.RedirectToLoginPage(); 
			}

			// 更新最后活动时间。
			CurrentAdmin.LastActiveTime = DateTime.Now;
			// Rewrites the cookie so it carries the new LastActiveTime.
			CurrentAdmin.SetCookie(true);

			// 判断是否为系统管理员
			SetCert();


			// 顶部
			RegisterClientScriptBlock("sd", "<script language=JavaScript src='TopMenu.aspx?sc=1'></script>");
			// Defaults to true; pages outside the main frame override IsMain so they do not call
			// the parent's setMainLocation.
			if (IsMain())
				RegisterClientScriptBlock("sd1", "<script language=JavaScript>if(parent && parent.Top && parent.Top.setMainLocation)parent.Top.setMainLocation(window)</script>");


			// 检查是否需要验证CD。
			if(!IsCheckCDKeyPage() && Utils.IsBusiness && Utils.IsValid==1)
			{
				// 转向提示验证CD。
				Response.Redirect("~/Admin/CheckKey.aspx");
			}

			// Runs last, after every check that can redirect.
			base.OnInit(e);
		}

		/// <summary>
		/// 判断是否是验证CD的页面。
		/// </summary>
		/// <returns></returns>
		protected virtual bool IsCheckCDKeyPage()
		{
			// The key check page returns true so that it is not redirected to itself.
			return false;
		}

		/// <summary>
		/// 判断该页面是否主页面。
		/// </summary>
		/// <returns></returns>
		protected virtual bool IsMain()
		{
			return true;
		}


		/// <summary>
		/// 输出设置状态栏和标题的脚本。
		/// </summary>
		private void SetCert()
		{
			// Writes output only when the query string has sc; the script reference registered in
			// OnInit uses sc=1.
			if(Request.QueryString["sc"]!=null)
			{
				if(Request.UrlReferrer==null)
				{
					Utils.Write("var state = 1;");
				}
				// The script resets the status bar and the parent title, rescheduling itself with
				// a 1 ms setTimeout.
				string sb = @"function setState(){
			window.status = ""欢迎使用极速网店系统！如果您在使用过程中遇到问题，请到Http://forum.example/交流！"";
			window.parent.document.title = ""极速网店系统－中国最具营销价值的网上购物系统"";
			setTimeout(""setState()"",""1"");}
			setTimeout(""setState()"",""1"")";
				Utils.Write(sb);
			}
		}

		/// <summary>
		/// 设置层级。
		/// </summary>
		protected virtual void SetLayer()
		{
			// Layer 1 by default; pages in other folders override it.
			Utils.CurrentFolderLayer = 1;
		}


		/// <summary>
		/// 当前管理员
		/// </summary>
		protected Admin CurrentAdmin
		{
			get
			{
				if (currentAdmin == null)
					InitCurrentAdmin();
				return currentAdmin;
			}
		}

		/// <summary>
		/// 初始化当前用户
		/// </summary>
		private void InitCurrentAdmin()
		{
			currentAdmin = new Admin();
			currentAdmin.InitFromCookie();
		}

		/// <summary>
		/// 检查当前管理员的权限，无权限时转向错误信息页。
		/// </summary>
		protected void CheckAuth(AuthorityName au)
		{
			// System admins skip the check; others lacking the authority are sent to
			// ErrorMessage.aspx by Server.Transfer, which stops the current page.
			if (!CurrentAdmin.IsSystemAdmin)
			{
				if(!CurrentAdmin.CheckAuthority(au))
				{
					Server.Transfer("ErrorMessage.aspx");
				}
			}
		}
		#region "重载方法集"
		/// <summary>
		/// 设置Literal的内容。
		/// </summary>
		protected void BinderLiteral(Literal lt, string content)
		{
			// A null control is ignored.
			if (lt != null)
			{
				lt.Text = content;
			}
		}

		/// <summary>
		/// 设置按钮是否可见。
		/// </summary>
		public void button(Button bt, bool visable)
		{
			if (bt !=null)
			{
				bt.Visible = visable;
			}
		}

		/// <summary>
		/// 选择改变事件。
		/// </summary>
		public virtual void SelectChanged(object sender, EventArgs e)
		{
			Response.Write("xxx");
		}
		#endregion
		
		/// <summary>
		/// 数据行数组
		/// </summary>
		public DataRow[] Drl
		{
			get{return drl;}
			set{this.drl=value;}
		}

		/// <summary>
		/// 数据行视图
		/// </summary>
		public DataRowView Drv
		{
			get{return drv;}
			set{drv=value;}
		}

		/// <summary>
		/// 设置无数据时的样式。
		/// </summary>
		protected void SetNoDataStyle(DataGridItemEventArgs e, DataGrid dataGrid, string noDataText)
		{
			// Called per grid item: with no data rows, cell 0 spans the rest and shows the text
			// and the other cells are hidden; with 5 cells it spans 4 and hides cells 1 to 4. When
			// the grid has rows, the item is hidden instead.
			if (dataGrid.Items.Count==0)
			{
				e.Item.Cells[0].CssClass="List_Footer_NoData";
				e.Item.Cells[0].ColumnSpan=e.Item.Cells.Count-1;
				e.Item.Cells[0].Text=noDataText;
				dataGrid.Columns[0].Visible=true;
				for(int j=1;j<e.Item.Cells.Count;j++)
				{
					e.Item.Cells[j].Visible=false;
				}
			}
			else
			{
				e.Item.Visible=false;
			}
		}
	}
}
