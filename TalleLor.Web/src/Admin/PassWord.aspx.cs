/*
 * Lets the signed-in admin change their password. OnInit runs the permission check before any load
 * or click handling. In demo mode the request goes to ErrorMessage.aspx; otherwise the base page
 * checks the OriginalPassword authority. save_Click identifies the admin from the cookie, builds
 * them again by ID, and saves the new password only when the old one matches.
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
using TalleLor.Components.Utility;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// 修改管理员密码
	/// </summary>
public class PassWord : CalveLiaAdminPage
{
	protected System.Web.UI.HtmlControls.HtmlForm Form1;
	protected System.Web.UI.WebControls.TextBox oldPws;
	protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
	protected System.Web.UI.WebControls.TextBox newPws;
	protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
	protected System.Web.UI.WebControls.TextBox newPws1;
	protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
	protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
	protected System.Web.UI.WebControls.Button save;
	protected void Page_Load(object sender, System.EventArgs e)
	{
		this.Page.SmartNavigation = false;
	}

	#region Web 窗体设计器生成的代码
	override protected void OnInit(EventArgs e)
	{	
		InitializeComponent();
		base.OnInit(e);
		//验证是否有读权限
		IsHaveAuth();
	}
	
	/// <summary>
	/// 设计器支持所需的方法 - 不要使用代码编辑器修改
	/// 此方法的内容。
	/// </summary>
	private void InitializeComponent()
	{    
		this.save.Click += new System.EventHandler(this.save_Click);
	}
	#endregion

	private void IsHaveAuth()
	{
		//如果是演示模式则转向错误信息页
    if(Utils.IsDemo)
		{
			// Server.Transfer hands the request to the error page and ends this one.
			Server.Transfer("ErrorMessage.aspx");
			return;
		}
		
		base.CheckAuth(AuthorityName.OriginalPassword);
	}

	//保存数据
	private void save_Click(object sender, System.EventArgs e)
	{
		TalleLor.Components.Business.Admin admin = new TalleLor.Components.Business.Admin();
		admin.InitFromCookie();
    // The cookie only supplies the ID; this second Admin built from that ID is the one checked and
    // updated.
    admin = new TalleLor.Components.Business.Admin(admin.ID);
		// Both inputs are trimmed, so leading and trailing spaces never count as part of either
		// password.
		if(admin.CheckPassword(oldPws.Text.Trim()))
		{
			admin.SetNewPassword(newPws.Text.Trim());
			admin.Update();
			MessageBox.Show(this,"密码修改成功，下次登陆请使用新密码！");
		}else{
			MessageBox.Show(this,"原密码不正确，请重新输入！");

		}
	}
}
}
