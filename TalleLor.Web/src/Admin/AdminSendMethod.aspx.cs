/*
 * Admin grid page for listing and maintaining delivery methods. OnInit requires the OrderManage
 * authority. The first load binds every SendMethod row, keyed by SendMethodID. The grid's item
 * events add a delete confirmation, state images and an edit link to each row. Each row command
 * reloads that method by key, changes or deletes it, and then rebinds the grid.
 */
using System;
using System.Web.UI.WebControls;

using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

using TalleLor.Controls;

namespace TalleLor.Web.Admin
{
	public class AdminSendMethod : CalveLiaAdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DataGrid ListData;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				LoadData();
			}
		}
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);

			IsHaveAuth();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ListData.ItemCreated += new DataGridItemEventHandler(ListData_ItemCreated);
			this.ListData.ItemCommand += new DataGridCommandEventHandler(ListData_ItemCommand);
			this.ListData.ItemDataBound += new DataGridItemEventHandler(ListData_ItemDataBound);
		}
		private void IsHaveAuth()
		{
			CheckAuth(AuthorityName.OrderManage);
		}

		private void LoadData()
		{
			SendMethod sendMethod = new SendMethod();
			// DataKeyField is set before DataBind so that DataKeys holds each row's SendMethodID,
			// in row order. Both the edit link and ItemCommand look up this key by ItemIndex.
			ListData.DataKeyField = "SendMethodID";
			ListData.DataSource = sendMethod.GetSendMethod();
			ListData.DataBind();
		}

		private void ListData_ItemCreated(object sender, DataGridItemEventArgs e)
		{
			// Header and footer rows have no Del button or data key, so they are skipped. Item,
			// alternating, selected and edit rows all pass.
			if(!((e.Item.ItemType == ListItemType.Header) | (e.Item.ItemType == ListItemType.Footer)))
			{
				// The delete LinkButton is in the last column. When the browser's confirm returns
				// false, the postback is cancelled and ItemCommand never sees "Del".
				LinkButton lb = (LinkButton)e.Item.Cells[e.Item.Cells.Count-1].FindControl("Del");
				
				lb.Attributes.Add("onclick","return confirm('您确定要删除该配送方式吗？');");
				
				Utils.SetRowColor(e);
			}
		}

		private void ListData_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(!((e.Item.ItemType == ListItemType.Header) | (e.Item.ItemType == ListItemType.Footer)))
			{
				// Column 3 holds the default flag and column 4 holds the second flag as bound text
				// such as "True". Convert.ToBoolean reads that text before it is replaced with a
				// state image, and it throws if the text is not a boolean string.
				LinkButton lb = (LinkButton)e.Item.Cells[3].Controls[0];
				
				if(Convert.ToBoolean(lb.Text))
				{
					lb.Text = Utils.ImgState(true);
					lb.ToolTip = "状态：默认配送方式";
				}
				else
				{
					lb.Text = Utils.ImgState(false);
				}

				lb = (LinkButton)e.Item.Cells[4].Controls[0];
				
				if(Convert.ToBoolean(lb.Text))
				{
					lb.Text = Utils.ImgState(true);
				}
				else
				{
					lb.Text = Utils.ImgState(false);
				}

				HyperLink hl = (HyperLink)e.Item.Cells[e.Item.Cells.Count-1].FindControl("Edit");
				
				hl.NavigateUrl = "AddSendMethod.aspx?id="
					+ ListData.DataKeys[e.Item.ItemIndex].ToString();
			}
		}

		private void ListData_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			// Every command reloads the clicked row's method from its key, so each toggle flips
			// the stored value, not the shown one.
			SendMethod sendMethod = new 
				SendMethod(Convert.ToInt32(ListData.DataKeys[e.Item.ItemIndex]));
			
			switch(e.CommandName)
			{
 				case "IsDefault":
					sendMethod.IsDefault = !sendMethod.IsDefault;
					sendMethod.Update();
					break;

				case "IsDisabled":
					sendMethod.IsDisabled = !sendMethod.IsDisabled;
					sendMethod.Update();
					break;

				// Up and Down share one branch, and the command name itself tells SwitchSendMethod
				// the direction.
				case "Up":
				case "Down":
					sendMethod.SwitchSendMethod(e.CommandName);
					break;

				case "Del":
					sendMethod.Delete();
					break;
			}

			// The grid rebinds after any command, including unrecognized names, so it shows the
			// stored state.
			LoadData();
		}

	}
}
