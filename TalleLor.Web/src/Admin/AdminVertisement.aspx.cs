namespace TalleLor.Web.Admin
{
    using System;
    using System.ComponentModel;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using TalleLor.Components.WebBase;
    /// <summary>
    /// AdminVertisement管理广告
    /// </summary>
    public class AdminVertisement :CalveLiaAdminPage
    {
       
        protected void Page_Load(object sender, System.EventArgs e)
        {
         
            InitControl();
        }
        
        /// <summary>
        /// 管理控件的方法
        /// </summary>
        private void InitControl()
        {
            //获取操作符
            string opcode=Request.QueryString["op"];
            string controlName;
            switch(opcode)
            {
                case "1":
                    //广告修改
                    controlName="AdminVertisementEdit.ascx";
                    break;
                default:
                    //广告列表
                    controlName="AdminVertisementList.ascx";
                    break;
            }
            controlName="Ascx/"+controlName;
            Control ctr=LoadControl(controlName);
            Controls.Add(ctr);
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
       

        }
        #endregion

    }
}
