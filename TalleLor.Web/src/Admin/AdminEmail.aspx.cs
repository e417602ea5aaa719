/*
 * Hosts one of three email administration user controls, chosen by the op query value. The value
 * "1" loads the format editor, "2" loads the settings, and anything else, including no value,
 * loads the email type list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// AdminEmail 的摘要说明。
	/// </summary>
	public class AdminEmail : CalveLiaAdminPage
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
             this.SmartNavigation=false;
            // Loaded on every request, postbacks included, since a dynamically added control must
            // be re-created each time for its view state and events to work.
            LoadControl();
        }

        private void LoadControl()
        {
            string op = Request.QueryString["op"];
            string strPath = "EmailTypeList.ascx";
            switch (op)
            {
                case "1":
                    strPath = "EditEmailFormat.ascx";
                    break;
                case "2":
                    strPath = "EmailSetting.ascx";
                    break;
                default:
                    break;
            }
            strPath = "Ascx/" + strPath;
            // Resolves to the inherited LoadControl(string) overload, with the path relative to
            // this page.
            Control myControl = this.LoadControl(strPath);
            this.Controls.Add(myControl);
        }

        #region OnInit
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
        #endregion
	}
}
