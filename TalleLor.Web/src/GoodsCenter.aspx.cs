/*
 * Serves the goods-center page by discarding the page's own control tree and putting the skin
 * control "GoodsCenter.ascx" in its place, on every request including postbacks.
 */
namespace TalleLor.Web
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using TalleLor.Components;
    using TalleLor.Components.Business;
    using TalleLor.Components.Utility;
    using TalleLor.Components.WebBase;

    public class GoodsCenter : CalveLiaWebPage
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // This runs on postbacks too, so the skin control is recreated on each request.
            LoadControl();
           
        }
        private void LoadControl()
        {
            // Clearing first removes everything declared in the page markup, which leaves the skin
            // control as the page's only child.
            this.Controls.Clear();

            Control c = Utils.GetSkinControl(this, "GoodsCenter.ascx");
            this.Controls.Add(c);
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
    }
}
