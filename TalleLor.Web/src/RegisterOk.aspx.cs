/*
 * Shows the registration-complete screen by replacing the page's controls with RegisterOk.ascx,
 * loaded from the current theme folder.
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
using TalleLor.Controls;

namespace TalleLor.Web
{
	public partial class RegisterOk : CalveLiaPage 
	{
        protected void Page_Load(object sender, System.EventArgs e)
        {
            this.Controls.Clear();
            // Unlike the pages that call Utils.GetSkinControl, this one builds the path directly
            // by putting Utils.ThemePath in front of the file name.
            Control registerOk = this.Page.LoadControl(Utils.ThemePath + "RegisterOk.ascx");
            this.Controls.Add(registerOk);
        }
        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。

            InitializeComponent();

            base.OnInit(e);

        }

        private void InitializeComponent()
        { 
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。

        }
    }
}
