/*
 * Read-only admin page that binds the list of users and their groups into a DataGrid on the first
 * request; postbacks keep the grid from view state.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// 查看管理员资料
	/// </summary>
public class ManagerUserInfo : CalveLiaAdminPage
{
	protected System.Web.UI.HtmlControls.HtmlForm Form1;
	protected System.Web.UI.WebControls.DataGrid DataGrid1;
  /// <summary>
  /// Created with each page instance and used only to fetch the users-and-groups list.
  /// </summary>
  private User user = new User();
	protected void Page_Load(object sender, System.EventArgs e)
	{
		if (!Page.IsPostBack)
		{
			DataGrid1.DataSource = this.user.GetUsersAndGroup();
			DataGrid1.DataBind();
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
	}
	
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
