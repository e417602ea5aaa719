/*
 * Serves the online-receive page by adding the skin control "OnlineReceive.ascx" after the page's
 * declared controls, and only on the first load.
 */
namespace TalleLor.Web
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using TalleLor.Components;
    using TalleLor.Components.Utility;
    using TalleLor.Components.Business;
    using TalleLor.Components.WebBase;

    public class OnlineReceive : CalveLiaWebPage
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // On a postback LoadControl is skipped, so the dynamically added skin control is not
            // recreated for that request.
            if (!IsPostBack)
            {
                LoadControl();
            }
        }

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
        /// <summary>
        /// 加载控件
        /// </summary>
        private void LoadControl()
        {           
            // Nothing is cleared here, unlike a full replacement, so the skin control follows
            // whatever the page markup already holds.
            Control c = Utils.GetSkinControl(this, "OnlineReceive.ascx");
            this.Controls.Add(c);
          
        }
    }
}
