/*
 * Hosts one of two customer service IM user controls, chosen by the op query value. The value "1"
 * loads the add control, and anything else, including no value at all, loads the list control.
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
	/// AdminCustomerServiceIM 的摘要说明。
	/// </summary>
	public class AdminCustomerServiceIM : CalveLiaAdminPage
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		    this.SmartNavigation=false;
		    // The control is loaded on every request, postbacks included, because dynamically
		    // added controls must be re-created each time to restore view state and raise their
		    // events.
		    LoadControl();
		}

        private void LoadControl()
        {
            string op = Request.QueryString["op"];
            string strPath = "CustomerServiceIMList.ascx";
            switch (op)
            {
                case "1":
                    strPath = "AddCustomerServiceIM.ascx";
                    break;
                default:
                    break;
            }
            strPath = "Ascx/" + strPath;
            // This call resolves to the inherited LoadControl(string) overload, not to the
            // parameterless private method, and the path is relative to this page.
            Control myControl = this.LoadControl(strPath);
            this.Controls.Add(myControl);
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
