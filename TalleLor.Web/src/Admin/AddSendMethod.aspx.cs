/*
 * Admin page that creates or edits one delivery method record, guarded by the OperateSendMethod
 * authority check in OnInit. On a first request with a nonzero id from Utils.GetID, LoadData fills
 * the form from the stored SendMethod and, for a nonzero type, from its SendMethodCustom.
 * Save_Click reads the form back, calls Insert when the id is 0 and Update otherwise, then
 * redirects to AdminSendMethod.aspx. The SendType radio list decides which of the two money panels
 * is visible and which money box is read.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Utility;
using TalleLor.Components.Business;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// AddSendMethod 的摘要说明。
	/// </summary>
	public class AddSendMethod : CalveLiaAdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected System.Web.UI.WebControls.TextBox SendMethodName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox SendMethodArea;
		protected System.Web.UI.WebControls.RadioButtonList SendType;
		protected System.Web.UI.WebControls.Panel SendMoney1;
		protected System.Web.UI.WebControls.TextBox SendMethodMoney1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Panel SendMoney2;
		protected System.Web.UI.WebControls.TextBox SendMethodMoney2;
		protected System.Web.UI.WebControls.TextBox SendMethodWeight;
		protected System.Web.UI.WebControls.TextBox SendMethodUnit;
		protected System.Web.UI.WebControls.TextBox SendMethodPerUnit;
		protected System.Web.UI.WebControls.TextBox SendMethodMaxMoney;
		protected System.Web.UI.WebControls.RadioButton ReleaseType1;
		protected System.Web.UI.WebControls.RadioButton ReleaseType2;
		protected System.Web.UI.WebControls.TextBox MinOrderMoney1;
		protected System.Web.UI.WebControls.TextBox ReleaseCharge;
		protected System.Web.UI.WebControls.TextBox MinOrderMoney2;
		protected System.Web.UI.WebControls.TextBox MaxCharge;
		protected System.Web.UI.WebControls.TextBox MinOrderMoney3;
		protected System.Web.UI.WebControls.Button Save;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, postbacks included, so each round trip passes the numeric
			// boxes to Utils.RegInputFloat again.
			LoadAttributes();
			if(!IsPostBack)
			{
				// LoadData runs only on the first GET; on postbacks the controls keep their posted
				// values, and reloading here would overwrite what the user typed before Save_Click
				// reads it.
				if (Utils.GetID()!=0)
				{
					LoadData();
				}
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
			// The authority check comes after base.OnInit and before Page_Load and the Save
			// handler run.
			IsHaveAuth();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.SendType.SelectedIndexChanged += new System.EventHandler(this.SendType_SelectedIndexChanged);
			this.Save.Click += new System.EventHandler(this.Save_Click);
		}
		#endregion
		#region 加入或修改
		private void IsHaveAuth()
		{
			this.CheckAuth(AuthorityName.OperateSendMethod);
		}
		
		/// <summary>
		/// Only index 0 shows SendMoney1; any other index shows SendMoney2. LoadData repeats this
		/// toggle because setting the selection in code does not raise this event.
		/// </summary>
		private void SendType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(SendType.SelectedIndex==0)
			{
				SendMoney2.Visible=false;
				SendMoney1.Visible=true;
			}
			else
			{
				SendMoney2.Visible=true;
				SendMoney1.Visible=false;
			}
		}

		private void Save_Click(object sender, System.EventArgs e)
		{
			SendMethod _sendmethod;
			// An id of 0 means a new record; any other id loads the existing SendMethod, so fields
			// not assigned below keep their stored values.
			int methodid=(int)(Utils.GetID());
			if(methodid!=0)
				_sendmethod=new SendMethod(methodid);
			else
				_sendmethod=new SendMethod();
			
			// A fresh SendMethodCustom goes to Insert or Update in both branches; for type 0 none
			// of its properties are set here.
			SendMethodCustom sendmethodcustom=new SendMethodCustom();

			#region 修改或保存SendMethod
			_sendmethod.Name=Utils.GetDefaultValue(SendMethodName.Text,"string");
			_sendmethod.Area=Utils.GetDefaultValue(SendMethodArea.Text,"string");
			// The stored type is the list index itself, so the order of the radio items is part of
			// the stored data.
			_sendmethod.Type=SendType.SelectedIndex;
			if(_sendmethod.Type==0)
			{
				_sendmethod.Money=Convert.ToDecimal(Utils.GetDefaultValue(SendMethodMoney1.Text,"float"));
			}
			else
			{
				// For a custom type the same money value goes into both objects, e.g. "12.5" sets
				// both Money properties to 12.5.
				_sendmethod.Money=Convert.ToDecimal(Utils.GetDefaultValue(SendMethodMoney2.Text,"float"));
				sendmethodcustom.Money=_sendmethod.Money;
				sendmethodcustom.Weight=Convert.ToSingle(Utils.GetDefaultValue(SendMethodWeight.Text,"float"));
				sendmethodcustom.Unit=Convert.ToSingle(Utils.GetDefaultValue(SendMethodUnit.Text,"float"));
				sendmethodcustom.PerUnit=Convert.ToDecimal(Utils.GetDefaultValue(SendMethodPerUnit.Text,"float"));
				sendmethodcustom.MaxMoney=Convert.ToDecimal(Utils.GetDefaultValue(SendMethodMaxMoney.Text,"float"));
			}
			// Only the second release radio turns release on and reads the five threshold boxes;
			// when it is off only ReleaseType is set, so an update keeps the thresholds as loaded.
			if(ReleaseType2.Checked)
			{
				_sendmethod.ReleaseType=true;
				_sendmethod.MinOrderMoney1=Convert.ToDecimal(Utils.GetDefaultValue(MinOrderMoney1.Text,"float"));
				_sendmethod.ReleaseCharge=Convert.ToDecimal(Utils.GetDefaultValue(ReleaseCharge.Text,"float"));
				_sendmethod.MinOrderMoney2=Convert.ToDecimal(Utils.GetDefaultValue(MinOrderMoney2.Text,"float"));
				_sendmethod.MaxCharge=Convert.ToDecimal(Utils.GetDefaultValue(MaxCharge.Text,"float"));
				_sendmethod.MinOrderMoney3=Convert.ToDecimal(Utils.GetDefaultValue(MinOrderMoney3.Text,"float"));
			}
			else
			{
				_sendmethod.ReleaseType=false;
			}
			
			if(methodid==0)
			{
				_sendmethod.Insert(sendmethodcustom);
				// Insert asks whether to keep adding, Update just reports; both end at
				// AdminSendMethod.aspx.
				MessageBox.ShowConfirmRedirect(this,"配送方式添加成功，是否继续添加？","AdminSendMethod.aspx");
			}
			else
			{
				_sendmethod.Update(sendmethodcustom);
				MessageBox.ShowAndRedirect(this,"修改成功","AdminSendMethod.aspx");
			}
			#endregion
		}

		#endregion

		#region 加载数据
		private void LoadData()
		{
			SendMethod _sendmethod=new SendMethod((int)(Utils.GetID()));
			#region 绑定SendMethod针对的控件

			SendMethodName.Text=_sendmethod.Name;
			SendMethodArea.Text=_sendmethod.Area;
			SendType.SelectedIndex=_sendmethod.Type;
			if(_sendmethod.Type==0)
			{
				// The flat money shows with two decimals, e.g. 8 becomes "8.00", while the custom
				// values below use default ToString.
				SendMethodMoney1.Text=_sendmethod.Money.ToString("0.00");
			}
			else
			{
				SendMoney1.Visible=false;
				SendMoney2.Visible=true;

				// The custom pricing row is loaded by the method's own ID and fills the second
				// panel's boxes.
				SendMethodCustom sendmethodcustom=new SendMethodCustom(_sendmethod.ID);
				SendMethodMoney2.Text=sendmethodcustom.Money.ToString("0.00");
				SendMethodWeight.Text=sendmethodcustom.Weight.ToString();
				SendMethodUnit.Text=sendmethodcustom.Unit.ToString();
				SendMethodPerUnit.Text=sendmethodcustom.PerUnit.ToString();
				SendMethodMaxMoney.Text=sendmethodcustom.MaxMoney.ToString();
			}
			// A method without release selects the first radio and leaves the threshold boxes
			// empty.
			if(_sendmethod.ReleaseType==false)
			{
				ReleaseType1.Checked=true;
			}
			else
			{
				ReleaseType2.Checked=true;
				MinOrderMoney1.Text=_sendmethod.MinOrderMoney1.ToString();
				ReleaseCharge.Text=_sendmethod.ReleaseCharge.ToString();
				MinOrderMoney2.Text=_sendmethod.MinOrderMoney2.ToString();
				MaxCharge.Text=_sendmethod.MaxCharge.ToString();
				MinOrderMoney3.Text=_sendmethod.MinOrderMoney3.ToString();
			}
			// Only changes the caption to show edit mode; Save_Click decides insert or update from
			// the id, not from this text.
			Save.Text="保存修改";
			#endregion	
		}
		#endregion

		#region 加入属性
		private void LoadAttributes()
		{

			Utils.RegInputFloat(SendMethodMoney1);
			Utils.RegInputFloat(SendMethodMoney2);
			Utils.RegInputFloat(SendMethodWeight);
			Utils.RegInputFloat(SendMethodUnit);
			Utils.RegInputFloat(SendMethodPerUnit);
			Utils.RegInputFloat(SendMethodMaxMoney);
			Utils.RegInputFloat(MinOrderMoney1);
			Utils.RegInputFloat(ReleaseCharge);
			Utils.RegInputFloat(MinOrderMoney2);
			Utils.RegInputFloat(MaxCharge);
			Utils.RegInputFloat(SendMethodMoney2);
			Utils.RegInputFloat(MinOrderMoney3);
		}
		#endregion
	}
}
