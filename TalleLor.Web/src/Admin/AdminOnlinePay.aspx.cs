/*
 * Admin page that lists the online payment methods in a grid and lets an admin edit one method's
 * account settings or flip its default flag. The id query value picks the method: Page_Load reads
 * it on every request, and OnlinPayDataBind uses it to fill the grid and, when it is above zero,
 * the edit panel. A grid command toggles one row's IsDefault, saves it and rebinds. Save writes
 * the edited fields back for the method named by the id, then redirects to the page without an id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Utility;
using TalleLor.Components.Business;




namespace TalleLor.Web.Admin
{
	/// <summary>
	/// AdminOnlinePay 的摘要说明。
	/// </summary>
	public class AdminOnlinePay : CalveLiaAdminPage
	{
		/// <summary>
		/// Web 窗体设计器所必需的变量。
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DataGrid OnlinePayInfo;
		protected System.Web.UI.WebControls.Panel OnlinePayEdit;
		protected System.Web.UI.WebControls.Label OnlinePayName;
		protected System.Web.UI.WebControls.TextBox OnlineAccount;
		protected System.Web.UI.WebControls.TextBox OnlinePayKey;
		protected System.Web.UI.WebControls.TextBox OnlineIntro;
		protected System.Web.UI.WebControls.Button Save;
		/// <summary>
		/// Taken from the id query value on each request; 0 means no method is being edited.
		/// </summary>
		int onlinePayID=0;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// A missing id gives 0, but a non-numeric id makes Convert.ToInt32 throw a
			// FormatException.
			onlinePayID= Request.QueryString["id"]==null?0:Convert.ToInt32(Request.QueryString["id"]);
			if(!IsPostBack)
			{
				OnlinPayDataBind();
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
			// Runs before Page_Load, so the OnlinePaySetting authority check covers every request,
			// postbacks included.
			this.IsHaveAuth();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.OnlinePayInfo.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.OnlinePayInfo_ItemCommand);
			this.OnlinePayInfo.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.OnlinePayInfo_ItemDataBound);
			this.Save.Click += new System.EventHandler(this.Save_Click);
		}
		#endregion

		private void IsHaveAuth()
		{
			CheckAuth(AuthorityName.OnlinePaySetting);
		}
		private void OnlinPayDataBind()
		{
			OnlinePay temp = new OnlinePay(onlinePayID);
			Dt=temp.GetOnlinePay();
			OnlinePayInfo.DataSource = Dt;
			OnlinePayInfo.DataBind();
			// The edit panel is only made visible here when an id is present. After Save redirects
			// to the page without an id, the panel is not shown.
			if(onlinePayID >0)
			{
				OnlinePayEdit.Visible=true;
				OnlinePayName.Text = temp.Name;
				OnlineAccount.Text = temp.Account;
				OnlinePayKey.Text = temp.Key;
				OnlineIntro.Text = temp.OnlineIntro;
			}
		}

		private void OnlinePayInfo_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				DataRowView rv=(DataRowView)e.Item.DataItem;
				LinkButton lb=((LinkButton)e.Item.Cells[3].Controls[0]);
				// The row's OnlinePayID is stored on the link, and OnlinePayInfo_ItemCommand reads
				// it back to load the method whose default flag it flips.
				lb.CommandArgument=rv["OnlinePayID"].ToString();				
				lb.Text = Utils.ImgState(Convert.ToBoolean(rv["IsDefault"]));
				if(rv["OnlineAccount"].ToString()=="")e.Item.Cells[1].Text="暂无帐户信息";
				if(rv["Onlinekey"].ToString()=="")e.Item.Cells[2].Text="暂无帐户密钥";
				if(rv["OnlineAccount"].ToString()=="" && rv["Onlinekey"].ToString()=="")
				{
					// When both account and key are empty, the script shows an alert and returns
					// false, which cancels the link's postback, so the default flag cannot be
					// flipped until payment info is entered.
					lb.Attributes.Add("onclick","alert('请单击修改按钮,加入支付信息');return false;window.location='AdminOnlinePay.aspx?id="+lb.CommandArgument+"';");
				}
			}
		}

		private void OnlinePayInfo_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			OnlinePay temp = new OnlinePay(Convert.ToInt32(e.CommandArgument));
			// Each click flips the stored flag, so two clicks on the same row return it to its
			// first state.
			temp.IsDefault=!temp.IsDefault;
			temp.Update();
			OnlinPayDataBind();
		}

		private void Save_Click(object sender, System.EventArgs e)
		{
			// With no id in the query, the click does nothing and shows no message.
			if(onlinePayID != 0)
			{
				OnlinePay temp = new OnlinePay(onlinePayID);
				// Only account, key and intro are overwritten. Other fields keep the values loaded
				// by the constructor.
				temp.Account=OnlineAccount.Text;
				temp.Key=OnlinePayKey.Text;
				temp.OnlineIntro=OnlineIntro.Text;
				temp.Update();
				MessageBox.ShowAndRedirect(this.Page,"修改成功", "AdminOnlinePay.aspx");	
			}
		}
	}
}
