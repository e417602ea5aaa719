/*
 * Manages payment methods in an editable DataGrid. An add form inserts new methods, and rows can
 * be edited in place, deleted, moved up or down, and have their default and disabled flags
 * toggled. The grid is bound from Payment.GetPayment on the first load and after each change, with
 * PayMentID as its data key so handlers can reload the row's Payment. While a row is in edit mode,
 * ControlState(false) disables the add form and hides its validators, and Cancel or Update turn
 * them back on.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.Configs;
using TalleLor.Components.WebBase;
using TalleLor.Components.Utility;
namespace TalleLor.Web.Admin
{
	public class AdminPayMent : CalveLiaAdminPage
	{
	
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DataGrid ListData;
		protected System.Web.UI.WebControls.TextBox PayMentName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox PayMentDetail;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Button SavePayMent;


		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				LoadData();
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
			// The PaymentView authority is checked once events are wired and base initialisation
			// has run.
			IsHaveAuth();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ListData.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.ListData_ItemCreated);
			this.ListData.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.ListData_ItemCommand);
			this.ListData.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.ListData_CancelCommand);
			this.ListData.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.ListData_EditCommand);
			this.ListData.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.ListData_UpdateCommand);
			this.ListData.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.ListData_ItemDataBound);
			this.SavePayMent.Click += new System.EventHandler(this.SavePayMent_Click);

		}
		private void IsHaveAuth()
		{
			base.CheckAuth(TalleLor.Components.Business.AuthorityName.PaymentView);//用户权限检查
		}
		#endregion
		//绑定数据
		private void LoadData()
		{
			Payment pay=new Payment();
			ListData.DataSource=pay.GetPayment();
			// Row handlers read the payment ID through DataKeys[ItemIndex], so the key field must
			// be set before binding.
			ListData.DataKeyField="PayMentID";
			ListData.DataBind();
		}
		private void ListData_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// The seventh cell's link is the delete button, which gets a confirm dialog on every
			// data row.
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.EditItem||e.Item.ItemType==ListItemType.SelectedItem)
			{
				//给Item中的每个单元格设置样式
				Utils.SetRowColor(e);
				//设置单元格的padding-left
				e.Item.Cells[0].Attributes.Add("style","padding-left:10px");
				e.Item.Cells[1].Attributes.Add("style","padding-left:10px");
			    ((LinkButton)(e.Item.Cells[6].Controls[0])).Attributes.Add("onclick","return confirm('您确定要删除该支付方式吗？');");
			}
			if(e.Item.ItemType==ListItemType.EditItem)
			{
				TextBox tb;
				RequiredFieldValidator rfv=new RequiredFieldValidator();
		
				// Fixed IDs on the edit boxes let each new RequiredFieldValidator name its box
				// through ControlToValidate, and each validator sits in the same cell as its box.
				tb=(TextBox)(e.Item.Cells[0].Controls[0]);
				tb.Width=Unit.Parse("130px");
				tb.ID="l";
				rfv.ControlToValidate=tb.ID;
				rfv.ErrorMessage=" *";
				e.Item.Cells[0].Controls.Add(rfv); 
				
				tb=(TextBox)(e.Item.Cells[1].Controls[0]);
				tb.Width=Unit.Parse("230px");
				tb.ID="ll";
				rfv=new RequiredFieldValidator();
				rfv.ControlToValidate=tb.ID;
				rfv.ErrorMessage=" *";
				e.Item.Cells[1].Controls.Add(rfv); 

				// Hiding the add form's validators keeps them out of validation while a row is
				// being edited.
				ControlState(false);
			}
		}

		private void ListData_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Edit mode only shows after the grid is rebound.
			ListData.EditItemIndex =e.Item.ItemIndex;
			LoadData();
		}
		private void ListData_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.EditItem||e.Item.ItemType==ListItemType.SelectedItem)
			{

				// Cells 3 and 4 hold boolean text that Utils.ImgState turns into a status image;
				// Convert.ToBoolean accepts only true or false text.
				LinkButton LnkB=(LinkButton)(e.Item.Cells[3].Controls[0]);
				LnkB.Text=Utils.ImgState(Convert.ToBoolean(LnkB.Text));
				LnkB=(LinkButton)(e.Item.Cells[4].Controls[0]);
				LnkB.Text=Utils.ImgState(Convert.ToBoolean(LnkB.Text));
			}
		}
		private void ListData_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			ListData.EditItemIndex =-1;
			ControlState(true);
			LoadData();
		}

		private void ListData_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// The edit boxes still hold the posted values, because Page_Load does not rebind on
			// postback before this handler reads them.
			Payment payment= new Payment(Convert.ToInt32(ListData.DataKeys[e.Item.ItemIndex]));
			payment.Name=((TextBox)(e.Item.Cells[0].Controls[0])).Text;
			payment.Detail=((TextBox)(e.Item.Cells[1].Controls[0])).Text;
			payment.Update();
			ListData.EditItemIndex =-1;
			ControlState(true);
			LoadData();
		}

		//更改控件的状态
		private void ControlState(bool state)
		{
			PayMentName.Enabled=state;
			PayMentDetail.Enabled=state;
			RequiredFieldValidator1.Visible=state;
			RequiredFieldValidator2.Visible=state;
			SavePayMent.Enabled=state;
		}

		//添加支付方式
		private void  SavePayMent_Click(object sender, System.EventArgs e)
		{
			 Payment Pay=new Payment();
			 Pay.Name=PayMentName.Text;
			 Pay.Detail=PayMentDetail.Text;
			 Pay.Insert();
			 // The list is rebound first, then the inputs are cleared and the success message is
			 // shown.
			 LoadData();
			 PayMentName.Text="";
			 PayMentDetail.Text="";
			 MessageBox.Show(this ,"支付方式添加成功！");
			
		}

		private void ListData_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// DataGrid raises ItemCommand for every command, including Edit, Update and Cancel.
			// The edit row is skipped here, and names outside the cases only rebind.
			if ( e.Item.ItemType != System.Web.UI.WebControls.ListItemType.EditItem)
			{
				Payment pay=new Payment(Convert.ToInt32(ListData.DataKeys[e.Item.ItemIndex]));				
				string act=e.CommandName;
				switch(act)
				{
					case "Del":
						pay.Delete();
						break;
					case "IsDefault":
						pay.IsDefault= ! pay.IsDefault;
						pay.Update();						
						break;
					case "IsDisabled":
						pay.IsDisabled=! pay.IsDisabled;
						pay.Update();
						break;
					case "Up":
						// Up and Down pass the command name itself to SwitchPayment.
						pay.SwitchPayment(e.CommandName);
						break;
					case "Down":
						pay.SwitchPayment(e.CommandName);
						break;
					default:
						break;
				}
				LoadData();
			}
		}
}
}
