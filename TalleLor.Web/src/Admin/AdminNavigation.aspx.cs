/*
 * Lists navigation entries in an editable grid and lets an administrator add, edit, hide or show,
 * reorder and delete them. The grid is bound only on the first request. After that, each command
 * handler changes a Navigation record and calls LoadData to rebind from the store. While a row is
 * in edit mode, ItemCreated disables the add form and its validators so they cannot block the
 * row's Update postback, and UpdateCommand turns them back on.
 */
namespace TalleLor.Web.Admin
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using TalleLor.Components;
    using TalleLor.Components.WebBase;
	using TalleLor.Components.Business;
	using TalleLor.Components.Utility;

	/// <summary>
	///		AdminNavigation 的摘要说明。
	/// </summary>
	public class AdminNavigation : CalveLiaAdminPage
	{
		protected HtmlForm Form1;
        /// <summary>
        /// 列表
        /// </summary>
		protected DataGrid ListData;
        /// <summary>
        /// 名称
        /// </summary>
		protected TextBox NName;
        /// <summary>
        /// 验证名称
        /// </summary>
		protected RequiredFieldValidator RequiredFieldValidator1;
        /// <summary>
        /// 地址
        /// </summary>
		protected TextBox Nurl;
        /// <summary>
        /// 验证地址
        /// </summary>
		protected RequiredFieldValidator RequiredFieldValidator2;
        /// <summary>
        /// 隐藏
        /// </summary>
		protected RadioButtonList Hidden;
        /// <summary>
        /// 保存信息
        /// </summary>
		protected Button Save;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack) 
			{
				LoadData();
			}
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
			this.ListData.ItemCreated += new DataGridItemEventHandler(ListData_ItemCreated);
			this.ListData.ItemCommand += new DataGridCommandEventHandler(ListData_ItemCommand);
			this.ListData.CancelCommand+=new DataGridCommandEventHandler(ListData_CancelCommand);
			this.ListData.EditCommand+=new DataGridCommandEventHandler(ListData_EditCommand);
			this.ListData.UpdateCommand+=new DataGridCommandEventHandler(ListData_UpdateCommand);
			this.ListData.ItemDataBound+=new DataGridItemEventHandler(ListData_ItemDataBound);
			this.Save.Click+=new EventHandler(Save_Click);

		}
		#endregion

		/// <summary>
		/// 加载数据
		/// </summary>
		private void LoadData()
		{
			Components.Business.Navigation nav=new Components.Business.Navigation();
			ListData.DataSource=nav.GetNavigations();
			// DataKeys then hold each row's NID, which UpdateCommand uses to load the record.
			ListData.DataKeyField="NID";
			ListData.DataBind();
		}

		/// <summary>
		/// 自动样式设置
		/// </summary>
		private void ListData_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if (e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
			{
				Utils.SetRowColor(e);

				// The link in cell 4 is bound with the Hidden flag as its text ("True" or
				// "False"); Convert.ToBoolean reads it back and Utils.ImgState replaces the text
				// with its display form.
				LinkButton lkb=(LinkButton)e.Item.Cells[4].Controls[0];
				lkb.Text=Utils.ImgState(Convert.ToBoolean(lkb.Text));

			}
		}

		/// <summary>
		/// 导航栏设置
		/// </summary>
		private void ListData_ItemCreated(object sender, DataGridItemEventArgs e)
		{

			if ((e.Item.ItemType==ListItemType.Item)||
				(e.Item.ItemType==ListItemType.AlternatingItem)||
				(e.Item.ItemType==ListItemType.EditItem)||
				(e.Item.ItemType==ListItemType.SelectedItem))
			{
                TableCell tc = e.Item.Cells[e.Item.Cells.Count - 1];
				LinkButton lkb=(LinkButton)tc.Controls[0];
				// When the user answers no, the confirm returns false and cancels the postback.
				lkb.Attributes.Add("onclick","return confirm('您真的要删除此栏目吗？');");
				lkb.Text="删除";
			}
			//编辑时
			if (e.Item.ItemType==ListItemType.EditItem)
			{
				TextBox tb;
				RequiredFieldValidator rfv=new RequiredFieldValidator();
				tb=(TextBox)e.Item.Cells[1].Controls[0];
				tb.Width=Unit.Parse("100px");
				// The validator's ControlToValidate needs an ID to find the box; each grid item is
				// its own naming container, so the short IDs do not clash between rows.
				tb.ID="l";
				rfv.ControlToValidate=tb.ID;
				rfv.ErrorMessage=" *";
				// The validator is added after the text box, so Controls[0] still returns the box
				// in UpdateCommand.
				e.Item.Cells[1].Controls.Add(rfv);

				tb=(TextBox)e.Item.Cells[2].Controls[0];
				tb.Width=Unit.Parse("100px");
				tb.ID="ll";
				rfv=new RequiredFieldValidator();
				rfv.ControlToValidate=tb.ID;
				rfv.ErrorMessage=" *";
				e.Item.Cells[2].Controls.Add(rfv);

				// ItemCreated also runs when the edit row is rebuilt on later postbacks, so the
				// add form stays disabled as long as a row is in edit mode.
				NName.Enabled=false;
				Nurl.Enabled=false;
				RequiredFieldValidator1.Visible=false;
				RequiredFieldValidator2.Visible=false;
			}
		}

		#region Events
		/// <summary>
		/// 新增
		/// </summary>
		private void Save_Click(object sender, System.EventArgs e)
		{
			Components.Business.Navigation nav=new Components.Business.Navigation();
			nav.Name=NName.Text;
			nav.Url=Nurl.Text;
			// SelectedValue must be an integer string: "1" becomes true, "0" becomes false, and
			// any other text throws.
			nav.Hidden=Convert.ToBoolean(Convert.ToInt32(Hidden.SelectedValue));
			nav.Insert();
			LoadData();
		}

		/// <summary>
		/// 删除与隐藏
		/// </summary>
		private void ListData_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			// ItemCommand is raised for every grid command, including Edit, Update and Cancel;
			// those match no case below and only cause a rebind. Cell 0 holds the ID, and
			// Convert.ToInt32 throws if it is not numeric.
			if (e.Item.Cells[0].Text==null || e.Item.Cells[0].Text.ToString()=="")
			{
				return;
			}

			Components.Business.Navigation nav =new Components.Business.Navigation(Convert.ToInt32(e.Item.Cells[0].Text));

			switch(e.CommandName)
			{
				case "Show":
					nav.Hidden=!nav.Hidden;
					nav.Update();
					break;
				case "Up":
				case "Down":
					// The command name itself, "Up" or "Down", tells SwitchNavigation which way to
					// move the entry.
					nav.SwitchNavigation(e.CommandName);
				    break;
				case "Del":
				    nav.Delete();
				    break;
			}
			LoadData();

		}

		/// <summary>
		/// 编辑
		/// </summary>
		private void ListData_EditCommand(object source, DataGridCommandEventArgs e)
		{
			ListData.EditItemIndex = e.Item.ItemIndex;
			LoadData();
		}

		/// <summary>
		/// 取消编辑
		/// </summary>
		private void ListData_CancelCommand(object source, DataGridCommandEventArgs e)
		{
			ListData.EditItemIndex = -1;
			LoadData();
		}

		/// <summary>
		/// 更新信息
		/// </summary>
		private void ListData_UpdateCommand(object source, DataGridCommandEventArgs e)
		{
			// Reset before LoadData so the rebind renders no edit row.
			ListData.EditItemIndex = -1;
			Components.Business.Navigation nav =new Components.Business.Navigation(Convert.ToInt32(ListData.DataKeys[e.Item.ItemIndex]));
			nav.Name=((TextBox)e.Item.Cells[1].Controls[0]).Text ;
			nav.Url=((TextBox)e.Item.Cells[2].Controls[0]).Text;
			nav.Update();
			LoadData();
			NName.Enabled=true;
			Nurl.Enabled=true;
			RequiredFieldValidator1.Visible=true;
			RequiredFieldValidator2.Visible=true;
		}
		#endregion
	}
}
