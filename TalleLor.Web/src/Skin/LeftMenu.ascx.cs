/*
 * Shows the current user in a side menu by writing the text of User.GetUserCookie(1) into the
 * CurrentUser literal when that call returns a value.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
using TalleLor.Controls;

namespace TalleLor.Web.Skin
{
	public partial class LeftMenu : CalveLiaControl
	{

        protected UserGradeInfo UserGradeInfo1;
		protected System.Web.UI.WebControls.Literal CurrentUser;
		#region  Load
		protected void Page_Load(object sender, System.EventArgs e)
		{
			InitData();
		}
		
		#region InitData
		private void InitData()
		{
            // When the call returns null, the literal keeps its markup content. Otherwise the
            // value is fetched a second time for display.
            if (User.GetUserCookie(1) != null)
			{
                BinderLiteral(CurrentUser, User.GetUserCookie(1).ToString());
			}
		}
		#endregion
		#endregion
		
		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
