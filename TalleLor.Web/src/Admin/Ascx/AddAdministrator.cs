/*
 * Creates or edits an administrator account chosen by the "id" query value: zero starts a new
 * record, and any other id loads that admin. InitAdmin runs on every request so that submit_Click
 * works on a loaded object, while InitAttribute fills the form only on first view. On submit, the
 * form values overwrite the object, the name is checked for duplicates, and the record is inserted
 * or updated before the browser returns to Administrator.aspx.
 */
namespace TalleLor.Web.Admin.Ascx
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components;
	using TalleLor.Components.WebBase;
	using TalleLor.Components.Configs;
	using TalleLor.Components.Business;

	public class AddAdministrator : CalveLiaControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox password;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.CheckBox allCheck;
		protected System.Web.UI.WebControls.CheckBoxList authority;
		protected System.Web.UI.WebControls.RadioButton state1;
		protected System.Web.UI.WebControls.RadioButton state2;
		protected System.Web.UI.WebControls.Button submit;

		/// <summary>
		/// Loaded by InitAdmin on each request; submit_Click writes the form values into it.
		/// </summary>
		private Admin ad ;
		private int id;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			InitAdmin();

			if(!IsPostBack)
			{
				InitAttribute();
			}
			Script();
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
			this.submit.Click += new System.EventHandler(this.submit_Click);
		}
		#endregion		

		private void InitAdmin()
		{
			id = Utils.GetID(Request.QueryString["id"]);
			if(id == 0)
			{
				ad = new Admin();
			}
			else
			{

				// Admin 1 and the signed-in admin cannot change their own permissions or enabled
				// state.
				if(id == 1 || id == this.CurrentAdmin.ID)
				{
					authority.Enabled = false;
					allCheck.Enabled  = false;
					this.state1.Enabled = false;
					this.state2.Enabled = false;
				}

				ad = new Admin(id);
				// When editing, the password may stay blank, and submit_Click sets a new password
				// only when the box holds text.
				Requiredfieldvalidator2.Enabled = false;
				submit.Text = "更新";
			}
		}
		private void InitAttribute()
		{
			name.Text = ad.Name;

			if(Utils.IsDemo)
			{
				password.ReadOnly = true;
			}

			ListItem li;
			for(int i = 0; i < Admin.AuthName.Length; i++)
			{
				li = new ListItem(Admin.AuthName[i]);
				// Admin 1 shows every permission ticked whatever its stored flags are.
				// AuthorityArray is read by the same index as AuthName, so both must keep the same
				// order.
				li.Selected = ((ad.AuthorityArray[i] == "1" || id == 1) ? true : false);
				authority.Items.Add(li);
			}

			if(ad.Enabled)
			{
				state1.Checked = true;
			}
			else
			{
				state2.Checked = true;
			}
		}

		private void Back()
		{
			Response.Redirect("Administrator.aspx");
		}

		private void submit_Click(object sender, System.EventArgs e)
		{

			string oldName = ad.Name;
			ad.Name = name.Text;
			if(password.Text.Trim() != "" && password.Text.Trim() != string.Empty)
			{
				ad.SetNewPassword(password.Text);
			}
			// Builds one "1" or "0" flag per checkbox in list order. For example, ticks on items 0
			// and 2 of three give {"1","0","1"}.
			string []aut = new string[authority.Items.Count];
			int j = 0;
			foreach (ListItem li in authority.Items)
			{
				aut[j++] = li.Selected ? "1" : "0";
			}

			ad.AuthorityArray = aut;
			ad.Enabled = state1.Checked;


			if(ad.ID == 0)
			{
				if(ad.CheckHaveAdminName())
				{
					TalleLor.Components.Utility.MessageBox.Show(this.Page,"此会员名已存在,请重新填写！");
				}
				else
				{
					ad.Insert();
					Back();
				}
			}
			else
			{
				// Only a changed name is checked, so an admin saving under its own unchanged name
				// is not reported as a duplicate.
				if(oldName != name.Text && ad.CheckHaveAdminName(name.Text))
				{
					TalleLor.Components.Utility.MessageBox.Show(this.Page,"此会员名已存在,请重新填写！");
				}
				else
				{
					ad.Update();
					Back();
				}
			}
		}

		private void Script()
		{
			allCheck.Attributes["onclick"] = "CheckBox_Click()";
			System.Text.StringBuilder scriptSb = new System.Text.StringBuilder();
			scriptSb.Append("<script language='javascript'>");
			scriptSb.Append(string.Format("var e = document.getElementById('{0}');",allCheck.ClientID));
			scriptSb.Append("var con = new Array();\n");
			for(int i = 0; i < authority.Items.Count; i++)
			{
				// Each item's client id is the list's ClientID plus "_" and the item index,
				// matching the inputs the CheckBoxList renders.
				string itemClientID = authority.ClientID + "_" + i.ToString();
				scriptSb.Append(string.Format("con[{0}]=document.getElementById('{1}');\n",i,itemClientID));
			}
			scriptSb.Append("</script>");
			this.Page.RegisterStartupScript("checkbox",scriptSb.ToString());

			// Exposes to client script whether the signed-in admin is admin 1, along with its
			// authority string.
			this.Page.RegisterClientScriptBlock("anch","<script>var isAdmin = \"" + ((this.CurrentAdmin.ID == 1) ? 1 :0) + "\";var authStr = \""+ (this.CurrentAdmin.AuthorityStr) + "\";</script>");
		}
	}
}
