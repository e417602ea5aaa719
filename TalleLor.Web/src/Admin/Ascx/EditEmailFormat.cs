/*
 * Edits one stored e-mail format chosen by the "ID" query value. On first view it loads the title,
 * template and send flag into the form, with the explanation and type shown read-only. On submit
 * it reloads the record, overwrites those three fields and saves.
 */
namespace TalleLor.Web.Admin.Ascx
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components.Business;
	using TalleLor.Controls;

	public class EditEmailFormat : System.Web.UI.UserControl
	{
		private int id;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Literal emailType;
		protected System.Web.UI.WebControls.TextBox emailTitle;
		protected System.Web.UI.WebControls.RadioButton yesSend;
		protected System.Web.UI.WebControls.RadioButton noSend;
		protected TalleLor.Controls.HtmlEditor emailTelpate;
		protected System.Web.UI.WebControls.Button submit;
		protected System.Web.UI.WebControls.Literal explainInfo;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Convert.ToInt32 turns a missing value into 0 and throws on non-numeric text.
			id = Convert.ToInt32(Request.QueryString["ID"]);
			if(!IsPostBack)
			{
				InitAttrible();
			}

		}

		private void InitAttrible()
		{
			// Editor size and toolbars are set together with the data, on first view only.
			this.emailTelpate.Width = 600;
			this.emailTelpate.Height = 250;
			this.emailTelpate.FormBar = false;
			this.emailTelpate.TableBar = false;
			this.emailTelpate.SpecialCharBar = false;
			this.emailTelpate.StyleID = "styleID";

			EmailFormat ef = new EmailFormat(id);
			this.explainInfo.Text = ef.Explain;
			this.emailType.Text = ef.EmailType;
			this.emailTitle.Text = ef.EmailTitle;
			this.emailTelpate.Text = ef.EmailTemplate;
			if(ef.IsSend)
			{
				this.yesSend.Checked = true;
			}
			else
			{
				this.noSend.Checked = true;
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

		private void submit_Click(object sender, System.EventArgs e)
		{
			// Reloading the record means the explanation and type keep their stored values; only
			// the three edited fields change.
			EmailFormat ef = new EmailFormat(id);
			ef.EmailTitle = this.emailTitle.Text;
			ef.EmailTemplate = this.emailTelpate.Text;
			ef.IsSend = this.yesSend.Checked;

			// Returns to AdminEmail.aspx only when Update reports success; otherwise the form
			// stays with the entered values.
			if(ef.Update())
			{
				Response.Redirect("AdminEmail.aspx");
			}
		}
	}
}
