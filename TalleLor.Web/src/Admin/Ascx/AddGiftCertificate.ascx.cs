/*
 * Edits one gift certificate. A gcid of 0 or no gcid means a new certificate; otherwise the stored
 * one is loaded into the form on first load, and its number and identifying code are locked. Every
 * load registers a popup calendar script for the two date inputs and attaches an InputNum keydown
 * check to the two money fields. Submitting builds a GiftCertificate from the form, inserts or
 * updates it, and returns to AdminGiftCertificate.aspx.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;
using TalleLor.Components.WebBase;
namespace TalleLor.Web.Admin.Ascx
{
    /// <summary>
    ///礼券编辑
    /// </summary>
    public class AddGiftCertificate: CalveLiaControl
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox GCName;
        protected System.Web.UI.WebControls.TextBox GCNumber;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvName;
        protected System.Web.UI.WebControls.TextBox IdentifyingCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvIden;
        protected System.Web.UI.WebControls.TextBox GCMoney;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvMoney;
        protected System.Web.UI.HtmlControls.HtmlInputText StartTime;
        protected System.Web.UI.HtmlControls.HtmlInputText EndTime;
        protected System.Web.UI.WebControls.TextBox MinConsumeMoney;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvMinConsumeMoney;
        protected System.Web.UI.WebControls.TextBox GCExplain;
        protected System.Web.UI.WebControls.Button Submit;

        /// <summary>
        /// Certificate id taken from the query. A value of 0 selects add mode in both InitAttrible
        /// and Submit_Click.
        /// </summary>
        int id=0;
        GiftCertificate gc;
        protected void Page_Load(object sender, System.EventArgs e)
        {
             this.Page.SmartNavigation=false;
            id = Utils.GetID(Request.QueryString["gcid"]);
            InitCalendar();
            if(!IsPostBack)
                InitAttrible();
			GCMoney.Attributes.Add("onkeydown","return InputNum()");
			MinConsumeMoney.Attributes.Add("onkeydown","return InputNum()");
            
        }

        private void InitAttrible()
        {
            if(id==0)
            {
                gc=new GiftCertificate();
                Submit.Text="添加";
            }
            else
            {
                gc=new GiftCertificate(id);
                Submit.Text="更新";
                GCName.Text=gc.Name;
                GCNumber.Enabled=false;
                GCNumber.Text=gc.Number;
                IdentifyingCode.Enabled=false;
                IdentifyingCode.Text=gc.IdentifyingCode;
                GCMoney.Text=gc.Money.ToString();
                StartTime.Value=gc.StartTime.ToString();
                EndTime.Value=gc.EndTime.ToString();
                MinConsumeMoney.Text=gc.MinConsumeMoney.ToString();
                GCExplain.Text=gc.Explain;
            }
        }

        private void InitCalendar()
        {
            // These handlers call the global oCalendarChs object that the script block below
            // creates.
            StartTime.Attributes["onclick"]="getDateString(this,oCalendarChs)"; 
            EndTime.Attributes["onclick"]="getDateString(this,oCalendarChs)";
            StringBuilder sb=new StringBuilder();
            sb.Append(@"<script >");
            sb.Append(@"var oCalendarChs= new PopupCalendar('oCalendarChs');");
            sb.Append(@"oCalendarChs.weekDaySting=new Array('日','一','二','三','四','五','六');");
            sb.Append(@"oCalendarChs.monthSting=new Array('一月','二月','三月','四月','五月','六月','七月','八月','九月','十月','十一月','十二月');");
            sb.Append(@"oCalendarChs.oBtnTodayTitle='今天';");
            sb.Append(@"oCalendarChs.oBtnCancelTitle='取消';");
            sb.Append(@"oCalendarChs.Init();");
            sb.Append("</script>");
            string str=sb.ToString();
            // A script block is written only once per page for a given key, here Setfirstfocus.
            this.Page.RegisterClientScriptBlock("Setfirstfocus",str);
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

        protected void Submit_Click(object sender, System.EventArgs e)
        {
            // The object is built from the number typed into the form, not from id. In add mode,
            // HaveError is then taken to mean that this number already exists, and the insert is
            // refused with a message.
            gc=new GiftCertificate(GCNumber.Text);
            gc.Name=GCName.Text;
            gc.Number=GCNumber.Text;
            gc.IdentifyingCode=IdentifyingCode.Text;
            // Convert.ToDecimal throws a FormatException on text that is not a number.
            gc.Money=Convert.ToDecimal(GCMoney.Text);
            // Dates are assigned only when both parse. If either fails, both keep the values that
            // came from the constructor.
            if(Utils.IsDate(StartTime.Value)&&Utils.IsDate(EndTime.Value))
            {
                gc.StartTime=Convert.ToDateTime(StartTime.Value);
                gc.EndTime=Convert.ToDateTime(EndTime.Value);
            }
            gc.MinConsumeMoney=Convert.ToDecimal(MinConsumeMoney.Text);
            gc.Explain=GCExplain.Text;
            if(id==0)
            {
                if(gc.HaveError)
                {
                    MessageBox.Show(this.Page,"此礼券编号已存在,请重新填写！");
                    return;
                }
                gc.Insert();
            }
            else
                gc.Update();
            // Reached after an insert or an update, but not after the duplicate-number message.
            Response.Redirect("AdminGiftCertificate.aspx");
        }
    }
}
