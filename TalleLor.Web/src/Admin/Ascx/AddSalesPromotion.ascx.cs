/*
 * User control for adding or editing a sales promotion chosen by the "spid" query value. Page_Load
 * builds the SalesPromotion on every request, registers the calendar script, and fills the form
 * only on the first request. Submit_Click copies the form into that same object, refuses a second
 * enabled site-wide promotion, then inserts or updates and redirects to AdminSalesPromotion.aspx.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;
using System.Text;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	///		AddSalesPromotion 的摘要说明。
	///	</summary>
	public class AddSalesPromotion : TalleLor.Components.WebBase.CalveLiaControl
	{
		protected System.Web.UI.WebControls.TextBox SPName;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvIden;
		protected System.Web.UI.WebControls.DropDownList SPType;
		protected System.Web.UI.HtmlControls.HtmlInputText StartTime;
		protected System.Web.UI.HtmlControls.HtmlInputText EndTime;
		protected System.Web.UI.WebControls.CheckBox isAllGoods;
		protected System.Web.UI.WebControls.RadioButton YesEnabled;
		protected System.Web.UI.WebControls.RadioButton NoEnabled;
		protected System.Web.UI.WebControls.TextBox Explain;
		protected System.Web.UI.WebControls.Button Submit;

		/// <summary>
		/// This object is rebuilt on every load, so Submit_Click always finds it set.
		/// </summary>
		private SalesPromotion sp;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.Page.SmartNavigation = false ;
			// This must run in Load on postbacks too, because the Click event fires after Load and
			// uses sp.
			InitSalesPromotion();
			InitCalendar();
			if (!IsPostBack)
			{
				InitAttrible();
			}
		}

		private void InitDDL()
		{
			
		}

		/// <summary>
		/// 初始化优惠策略信息
		/// </summary>
		private void InitSalesPromotion()
		{
			//获取传过的值
			int Id = Utils.GetID(Request.QueryString["spid"]);
			//如果coupon的id为0则执行插入操作，否则执行更新操作
			if (Id == 0)
			{
				
				sp = new SalesPromotion();
				Submit.Text = "添加";
			}
			else
			{
				sp = new SalesPromotion(Id);
				Submit.Text = "更新";
			}
		
		}

		/// <summary>
		/// 初始化控件属性
		/// </summary>
		private void InitAttrible()
		{
			SPName.Text = sp.Name;
			// SelectedValue must match one of the list values, or setting it fails.
			SPType.SelectedValue = sp.SPType.ToString();
			StartTime.Value = sp.StartTime.ToString();
			EndTime.Value = sp.EndTime.ToString();
			if (sp.Enabled)
			{
				YesEnabled.Checked = true;
			}
			else
			{
				NoEnabled.Checked = true;
			}
			isAllGoods.Checked = sp.IsAllGoods;
			Explain.Text = sp.Explain;
		}

		/// <summary>
		/// 初始化日历
		/// </summary>
		private void InitCalendar()
		{
			//客户端点击时驱动日历
			StartTime.Attributes["onclick"] = "getDateString(this,oCalendarChs)";
			EndTime.Attributes["onclick"] = "getDateString(this,oCalendarChs)";
			StringBuilder csvScript = new StringBuilder();
			// The script builds the oCalendarChs popup with Chinese day, month and button labels.
			// The date boxes call it on click.
			csvScript.Append("<script >");
			csvScript.Append("var oCalendarChs= new PopupCalendar('oCalendarChs');");
			csvScript.Append("oCalendarChs.weekDaySting=new Array('日','一','二','三','四','五','六');" );
			csvScript.Append("oCalendarChs.monthSting=new Array('一月','二月','三月','四月','五月','六月','七月','八月','九月','十月','十一月','十二月');");
			csvScript.Append("oCalendarChs.oBtnTodayTitle='今天';");
			csvScript.Append("oCalendarChs.oBtnCancelTitle='取消';" );
			csvScript.Append("oCalendarChs.Init();");
			csvScript.Append("</script>");
			string strScript = csvScript.ToString();
			// RegisterClientScriptBlock emits the block once per key, here "Setfirstfocus".
			this.Page.RegisterClientScriptBlock("Setfirstfocus", strScript);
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
			this.Submit.Click += new System.EventHandler(this.Submit_Click);

		}
		#endregion

		/// <summary>
		/// 添加及更新优惠策略信息
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Submit_Click(object sender, System.EventArgs e)
		{
			//获取控件信息
			int ID = 0;
			sp.Name = SPName.Text;
			sp.SPType = Convert.ToInt32(SPType.SelectedValue);
			// Both dates must be valid before either is changed. If only one is valid, both keep
			// their current values.
			if(Utils.IsDate(StartTime.Value) && Utils.IsDate(EndTime.Value))
			{
				sp.StartTime = Convert.ToDateTime(StartTime.Value);
				sp.EndTime = Convert.ToDateTime(EndTime.Value);
			}
			sp.Enabled = YesEnabled.Checked;
			sp.IsAllGoods = isAllGoods.Checked;
			//如果该优惠策略用于整站则用优惠策略的获取是否已经有启用的（ID）
			if (sp.Enabled && sp.IsAllGoods)
			{
				// The site-wide check is only made when this promotion is both enabled and for all
				// goods. Otherwise ID stays 0 and the save goes ahead.
				ID = sp.GetEnabledSPId();
			}
			// The promotion may match itself. For example, if the enabled promotion is 5, editing
			// 5 saves, but editing 7 shows the message and returns without saving.
			if (ID != 0 && ID != sp.ID)
			{
				MessageBox.Show(this.Page,"同时只能有一个用于整站的优惠策略启用，如果要设置此优惠策略为起用，请关闭其他用于整站的优惠策略！");
				return;
			}
			sp.Explain = Explain.Text;
			// An ID of 0 means the promotion was built new because spid was 0.
			if (sp.ID == 0)
			{
				sp.Insert();
			}
			else
			{
				sp.Update();
			}
			Response.Redirect("AdminSalesPromotion.aspx");
		}
	}
}
