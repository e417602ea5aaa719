/*
 * Shows a stored user control's descriptive texts and two editable grids, one of its controls and
 * one of its attributes, where each row holds a type, a name and an explanation. InitData rebinds
 * both grids and, unless an existing row is being edited, appends a blank row with ID 0 in edit
 * mode that serves as the add form. Page_Load binds once. Each ItemCommand handler then changes
 * the edit index and add flag, saves or deletes through the business objects, and calls InitData
 * again. The ItemDataBound handlers turn the blank row's update link into an add button with
 * client-side checks.
 */
namespace TalleLor.Web.Admin.Ascx
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components.Business.Control;
	using TalleLor.Components;
	using TalleLor.Components.WebBase;

	public class ControlDetail : CalveLiaControl
	{

		protected System.Web.UI.WebControls.Literal pageCommand;
		protected System.Web.UI.WebControls.Literal explan;
		protected System.Web.UI.WebControls.DataGrid controlList;
		protected System.Web.UI.WebControls.DataGrid attributeList;
		protected System.Web.UI.WebControls.Literal reference;
		protected System.Web.UI.WebControls.Literal instance;
		protected System.Web.UI.WebControls.Literal backup;
		private UserControl UC;
		private DataTable attributeListTable;
		private DataTable controlListTable;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The same Utils.GetID() call later supplies the owner id when new rows are inserted.
			UC = new UserControl(Utils.GetID());
			InitData();

		}

		private void InitData()
		{
			// Each stored text is HTML-encoded so any markup in it shows as text.
			this.pageCommand.Text = Server.HtmlEncode(UC.PageCommand);
			this.explan.Text = Server.HtmlEncode(UC.Explan);
			this.reference.Text = Server.HtmlEncode(UC.Reference);
			this.instance.Text = Server.HtmlEncode(UC.Instance);
			this.backup.Text = Server.HtmlEncode(UC.Backup);

			controlListTable = UC.GetControlsTable();
			if(isAddControlList)
			{
				// With no stored rows, the table is built by hand with the same columns so the
				// blank add row still has a table to go into.
				if(controlListTable == null)
				{
					controlListTable  = new DataTable();
					controlListTable.Columns.Add("ID", typeof(int));
					controlListTable.Columns.Add("Name", typeof(string));
					controlListTable.Columns.Add("Type", typeof(string));
					controlListTable.Columns.Add("Backup", typeof(string));
					controlListTable.Columns.Add("Explan", typeof(string));
				}
				DataRow row = controlListTable.NewRow();
				// "id" finds the ID column because DataTable falls back to a case-insensitive
				// column match. ID 0 marks the row as new for the update and ItemDataBound code.
				// For example, three stored controls plus this row give four rows, so the edit
				// index becomes 3.
				row["id"] = "0";
				controlListTable.Rows.Add(row);
				// The blank row is put into edit mode only when no other row is already being
				// edited.
				if(controlList.EditItemIndex == -1)
					controlList.EditItemIndex = controlListTable.Rows.Count-1;
			}
			controlList.DataSource = controlListTable;
			controlList.DataKeyField = "id";
			controlList.DataBind();


			attributeListTable = UC.GetAttributesTable();
			if(isAddAttributeList)
			{
				if(attributeListTable == null)
				{
					attributeListTable  = new DataTable();
					attributeListTable.Columns.Add("ID", typeof(int));
					attributeListTable.Columns.Add("Name", typeof(string));
					attributeListTable.Columns.Add("Type", typeof(string));
					attributeListTable.Columns.Add("Backup", typeof(string));
					attributeListTable.Columns.Add("Explan", typeof(string));
				}
				DataRow row = attributeListTable.NewRow();
				row["id"] = "0";
				attributeListTable.Rows.Add(row);
				if(attributeList.EditItemIndex == -1)
					attributeList.EditItemIndex = attributeListTable.Rows.Count-1;
			}
			attributeList.DataSource = attributeListTable;

			attributeList.DataKeyField = "id";
			attributeList.DataBind();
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.attributeList.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.attributeList_ItemCommand);
			this.attributeList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.attributeList_ItemDataBound);
			this.controlList.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.controlList_ItemCommand);
			this.controlList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.controlList_ItemDataBound);

		}
		#endregion

		/// <summary>
		/// Both flags start true on every request. Only an "edit" command clears one, so that the
		/// existing row being edited is the only row in edit mode.
		/// </summary>
		private bool isAddAttributeList = true;
		private bool isAddControlList = true;
		private void attributeList_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			isAddAttributeList = true;
			TalleLor.Components.Business.Control.Attribute attr;
			switch(e.CommandName.ToLower())
			{
				case "del":
					attr  =new TalleLor.Components.Business.Control.Attribute();
					// DataKeys holds each bound row's ID in item order, so the clicked item's
					// index gives the record to delete.
					attr.Delete(Convert.ToInt32(attributeList.DataKeys[e.Item.ItemIndex]));
					attributeList.EditItemIndex = -1;
					break;
				case "edit":
					attributeList.EditItemIndex = e.Item.ItemIndex;
					isAddAttributeList = false;
					break;
				case "update":
					// For the blank row the key is 0, so the loaded Attribute has ID 0 and is
					// inserted under the current control instead of updated.
					attr = new TalleLor.Components.Business.Control.Attribute(Convert.ToInt32(attributeList.DataKeys[e.Item.ItemIndex]));

					// Cells 0, 1 and 2 hold the type, name and explanation text boxes of the edit
					// row; cell 3 holds the links.
					attr.Type = ((TextBox)e.Item.Cells[0].Controls[0]).Text;
					attr.Name = ((TextBox)e.Item.Cells[1].Controls[0]).Text;
					attr.Explan = ((TextBox)e.Item.Cells[2].Controls[0]).Text;
					if(attr.ID == 0)
					{
						attr.UserControlID = Utils.GetID();
						attr.Insert();
					}
					else
					{
						attr.Update();
					}
					attributeList.EditItemIndex = -1;
					break;
				case "cancel":
					attributeList.EditItemIndex = -1;
					break;
			}
			// Rebinding after the change lets this same response show the new data and edit state.
			InitData();
		}

		private void attributeList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.EditItem || e.Item.ItemType == ListItemType.AlternatingItem 
				|| e.Item.ItemType == ListItemType.Item)
			{
				DataRowView drv = (DataRowView)e.Item.DataItem;
				LinkButton delLink = (LinkButton)e.Item.Cells[3].FindControl("del");
				if(delLink != null)
				{
					delLink.Attributes["onclick"] = "return confirm('确定要删除此属性')";
				}

				// Matches only the trailing ID-0 row while it is the row in edit mode, that is,
				// the add row. With four rows, that is item 3 at edit index 3.
				if(e.Item.ItemIndex == attributeListTable.Rows.Count-1 && drv["ID"].ToString() == "0"
					 && attributeListTable.Rows.Count-1 == attributeList.EditItemIndex)
				{
					// Delete and cancel are hidden on the add row, since nothing is stored there
					// yet.
					string[] extClientIds = new string[2];
					delLink = (LinkButton)e.Item.Cells[3].FindControl("del");
						if(delLink != null)
							delLink.Visible = false;
					delLink = (LinkButton)e.Item.Cells[3].FindControl("cancel");
						if(delLink != null)
							delLink.Visible = false;
					TextBox tmpTb = (TextBox)e.Item.Cells[0].Controls[0];
					// Fixed IDs give the two text boxes predictable client ids, which are passed
					// to checkAttribute before the add posts back.
					tmpTb.ID = "z";
					extClientIds[0] = tmpTb.ClientID;
					tmpTb = (TextBox)e.Item.Cells[1].Controls[0];
					tmpTb.ID = "zx";
					extClientIds[1] = tmpTb.ClientID;
					delLink = (LinkButton)e.Item.Cells[3].FindControl("update");
						if(delLink != null)
						{
							delLink.Text = "添加";
							delLink.Attributes["onclick"] = "return checkAttribute('"+extClientIds[0] + "','" + extClientIds[1] + "')";
						}
					
				}
			}
		}

		/// <summary>
		/// Follows the same flow as attributeList_ItemCommand, but for BasicControl rows of the
		/// control grid.
		/// </summary>
		private void controlList_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			isAddControlList = true;
			TalleLor.Components.Business.Control.BasicControl bc;
			switch(e.CommandName.ToLower())
			{
				case "del":
					bc  =new TalleLor.Components.Business.Control.BasicControl();
					bc.Delete(Convert.ToInt32(controlList.DataKeys[e.Item.ItemIndex]));
					isAddControlList = true;
					controlList.EditItemIndex = -1;
					break;
				case "edit":
					controlList.EditItemIndex = e.Item.ItemIndex;
					isAddControlList = false;
					break;
				case "update":
					bc = new TalleLor.Components.Business.Control.BasicControl(Convert.ToInt32(controlList.DataKeys[e.Item.ItemIndex]));

					bc.Type = ((TextBox)e.Item.Cells[0].Controls[0]).Text;
					bc.Name = ((TextBox)e.Item.Cells[1].Controls[0]).Text;
					bc.Explan = ((TextBox)e.Item.Cells[2].Controls[0]).Text;
					if(bc.ID == 0)
					{
						bc.UserControlID = Utils.GetID();
						bc.Insert();
					}
					else
					{
						bc.Update();
					}
					controlList.EditItemIndex = -1;
					break;
				case "cancel":
					controlList.EditItemIndex = -1;
					break;
			}
			InitData();		
		}

		private void controlList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.EditItem || e.Item.ItemType == ListItemType.AlternatingItem 
				|| e.Item.ItemType == ListItemType.Item)
			{
				DataRowView drv = (DataRowView)e.Item.DataItem;
				LinkButton delLink = (LinkButton)e.Item.Cells[3].FindControl("del");
				if(delLink != null)
				{
					delLink.Attributes["onclick"] = "return confirm('确定要删除此控件')";
				}

				// Uses the same add-row test as the attribute grid, with its own fixed text box
				// IDs and checkControl for the client check.
				if(e.Item.ItemIndex == controlListTable.Rows.Count-1 && drv["ID"].ToString() == "0"
					&& controlListTable.Rows.Count-1 == controlList.EditItemIndex)
				{
					string[] extClientIds = new string[2];
					delLink = (LinkButton)e.Item.Cells[3].FindControl("del");
						if(delLink != null)
							delLink.Visible = false;
					delLink = (LinkButton)e.Item.Cells[3].FindControl("cancel");
						if(delLink != null)
							delLink.Visible = false;
					TextBox tmpTb = (TextBox)e.Item.Cells[0].Controls[0];
					tmpTb.ID = "zxs";
					extClientIds[0] = tmpTb.ClientID;
					tmpTb = (TextBox)e.Item.Cells[1].Controls[0];
					tmpTb.ID = "1z";
					extClientIds[1] = tmpTb.ClientID;
					delLink = (LinkButton)e.Item.Cells[3].FindControl("update");
					if(delLink != null)
					{
						delLink.Text = "添加";
						delLink.Attributes["onclick"] = "return checkControl('"+extClientIds[0] + "','" + extClientIds[1] + "')";
					}
					
				}
			}
		}


	}
}
