/*
 * Manages help categories in an editable DataGrid. BindData loads and binds the categories on the
 * first request, and again after each handler has changed EditItemIndex or the stored data.
 * ItemCreated adds a delete confirmation to data rows and a required-field validator to the row in
 * edit mode. ItemDataBound writes the category name into the row's label or text box. The Edit,
 * Cancel and Update handlers move the grid in and out of edit mode, with Update saving the new
 * name, while li_ItemCommand handles Del, Up and Down.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// 帮助类别管理
	/// </summary>
	public class HelpClass : CalveLiaAdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DataGrid li;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.IsPostBack)
			{
				InitData();
			}
		}

		private void InitData()
		{
			BindData();
		}

		private void BindData()
		{
			Components.Business.HelpCategory category = new Components.Business.HelpCategory();
			li.DataSource = category.GetHelpClass();
			li.DataBind();
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.li.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.li_ItemCreated);
			this.li.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.li_ItemCommand);
			this.li.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.li_CancelCommand);
			this.li.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.li_EditCommand);
			this.li.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.li_UpdateCommand);
			this.li.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.li_ItemDataBound);
		}
		#endregion

		private void li_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Runs for every item type, header and footer included.
			Utils.SetRowColor(e);
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				DataRowView row = (DataRowView)e.Item.DataItem;
				((Label)e.Item.FindControl("classname")).Text = row["ClassName"].ToString();
			}
			if(e.Item.ItemType == ListItemType.EditItem)
			{
				DataRowView row = (DataRowView)e.Item.DataItem;
				((TextBox)e.Item.FindControl("classnametext")).Text = row["ClassName"].ToString();
			}
		}

		private void li_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// The last cell's first control is taken as the delete button.
				TableCell cell = e.Item.Cells[e.Item.Cells.Count - 1];
				LinkButton delBn = (LinkButton)cell.Controls[0];
				delBn.Attributes.Add("onclick", "return confirm('删除这个类别，类别下的所有帮助主题都将被删除，您确定要删除这个类别吗？')");
			}
			if(e.Item.ItemType == ListItemType.EditItem)
			{
				// Added in ItemCreated, which also runs when the grid is rebuilt from view state
				// on postback, so the validator exists when the update is validated.
				RequiredFieldValidator validator = new RequiredFieldValidator();
				validator.ControlToValidate = "classnametext";
				validator.ErrorMessage = "*";
				validator.Display = ValidatorDisplay.Static;
				e.Item.Cells[1].Controls.Add(validator);
			}
		}

		private void li_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Clearing EditItemIndex before rebinding returns every row to display mode.
			li.EditItemIndex = -1;
			BindData();
		}

		private void li_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			li.EditItemIndex = e.Item.ItemIndex;
			BindData();
		}

		private void li_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			li.EditItemIndex = -1;
			// The category ID comes from DataKeys at the edited row's index.
			int id = Convert.ToInt32(li.DataKeys[e.Item.ItemIndex]);
			Components.Business.HelpCategory category = new Components.Business.HelpCategory(id);
			category.Name = ((TextBox)e.Item.FindControl("classnametext")).Text;
			category.Update();
			BindData();
		}

		private void li_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Only rows with a first-cell ID are handled, so Convert.ToInt32 gets a value.
			// DataGrid also raises ItemCommand for Edit, Update and Cancel; those fall through the
			// switch and only rebind.
			if(e.Item.Cells[0].Text != null && e.Item.Cells[0].Text != "")
			{
				Components.Business.HelpCategory category = new Components.Business.HelpCategory(Convert.ToInt32(e.Item.Cells[0].Text));
				switch(e.CommandName)
				{
					case "Del":
						category.Delete();
						break;
					case "Up":
					case "Down":
						category.SwitchHelpClass(e.CommandName);
						break;
				}
				BindData();
			}
		}
	}
}
