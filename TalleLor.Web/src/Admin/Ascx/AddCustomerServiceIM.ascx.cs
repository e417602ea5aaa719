/*
 * Adds or edits one customer-service IM entry of type 1, 2 or 3 from an admin form. Each request
 * rebuilds csIM from the id query value, so the first render and the postback handler work on the
 * same record. InitData fills the boxes for the stored type on first load only, and Script emits
 * the client ids the page's script uses. On submit, the hidden IMType and ShowMode values, set
 * client-side, pick which three boxes are copied before Insert or Update and a redirect back to
 * the list.
 */
namespace TalleLor.Web.Admin.Ascx {
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components;
	using TalleLor.Components.WebBase;
	using TalleLor.Components.Business;
	using TalleLor.Components.Utility;
	using System.Text;
	
	public class AddCustomerServiceIM : CalveLiaControl {
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected TextBox QQNumber;
		protected TextBox QQName;
		protected TextBox QQImageTip;
		protected TextBox WangwangNumber;
		protected TextBox WangwangName;
		protected TextBox WangwangIamgeTip;
		protected TextBox YahooNumber;
		protected TextBox YahooName;
		protected TextBox YahooImageTip;
		protected HtmlInputHidden IMType;
		protected HtmlInputHidden ShowMode;
		protected Button submit;
		
		/// <summary>
		/// Rebuilt in every Page_Load; ID 0 means a new entry.
		/// </summary>
		private IM csIM;

		protected void Page_Load(object sender, EventArgs e) {
			int id = Utils.GetID(Request.QueryString["id"]);
			if(id != 0) {
				csIM = new IM(id);
			}
			else {
				csIM = new IM();
			}
			if(!IsPostBack) {
				InitData();
			}

			Script();
		}
		private void InitData() {
			if(csIM.ID != 0) {
				submit.Text = "更新";
				// Only the box group for the stored type is filled; a type outside 1 to 3 leaves
				// all boxes empty, though the button still reads as update.
				switch(csIM.IMType) {
					case 1:
						this.QQNumber.Text = csIM.IMNumber;
						this.QQName.Text = csIM.IMName;
						this.QQImageTip.Text = csIM.ImageTip;
						break;
					case 2:
						this.WangwangNumber.Text = csIM.IMNumber;
						this.WangwangName.Text = csIM.IMName;
						this.WangwangIamgeTip.Text = csIM.ImageTip;
						break;
					case 3:
						this.YahooNumber.Text = csIM.IMNumber;
						this.YahooName.Text = csIM.IMName;
						this.YahooImageTip.Text = csIM.ImageTip;
						break;
				}
			}
		}
		private void Script() {
			// Returning the client function's result lets it cancel the postback by returning
			// false.
			submit.Attributes["onclick"] = "return submit_Click()";

			this.QQImageTip.Attributes["onfocus"] = "text_onfocus(this)";
			this.QQImageTip.Attributes["onblur"] = "text_onblur(this)";

			this.WangwangIamgeTip.Attributes["onfocus"] = "text_onfocus(this)";
			this.WangwangIamgeTip.Attributes["onblur"] = "text_onblur(this)";

			this.YahooImageTip.Attributes["onfocus"] = "text_onfocus(this)";
			this.YahooImageTip.Attributes["onblur"] = "text_onblur(this)";

			
			StringBuilder strer = new StringBuilder();
			strer.Append("<script language='javascript'>\n");
			// The startup block publishes the stored type, the show mode and the client ids as
			// globals for the page's client script.
			strer.Append("var type = " + csIM.IMType.ToString() + ";\n");
			strer.Append("var showMode = '" + csIM.ShowMode.ToString() + "';\n");
			strer.Append("var showModeC = document.getElementById('" + ShowMode.ClientID + "');\n");
			strer.Append("var imTypeC = document.getElementById('" + IMType.ClientID + "');\n");
			strer.Append("var qqNumber = document.getElementById('" + QQNumber.ClientID + "');\n");
			strer.Append("var wangwangNumber = document.getElementById('" + WangwangNumber.ClientID + "');\n");
			strer.Append("var yahooNumber = document.getElementById('" + YahooNumber.ClientID + "');\n");
			strer.Append("var qqImageTip = document.getElementById('" + QQImageTip.ClientID + "');\n");
			strer.Append("var wangwangImageTip = document.getElementById('" + WangwangIamgeTip.ClientID + "');\n");
			strer.Append("var yahooImageTip = document.getElementById('" + YahooImageTip.ClientID + "');\n");
			strer.Append("</script>");
			Page.RegisterStartupScript("aa",strer.ToString());
		}
		protected override void OnInit(EventArgs e) {
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent() {    

		}
		#endregion

		protected void submit_Click(object sender, EventArgs e) {
			// Int32.Parse throws on an empty or non-numeric hidden value, so the client script
			// must set both fields before posting.
			csIM.IMType = Int32.Parse(IMType.Value);
			csIM.ShowMode = Int32.Parse(ShowMode.Value);
			// An IMType outside 1 to 3 copies no text, and the record is saved with its previous
			// number, name and tip.
			switch(csIM.IMType) {
				case 1:
					csIM.IMNumber = QQNumber.Text;
					csIM.IMName = QQName.Text;
					csIM.ImageTip = QQImageTip.Text;
					break;
				case 2:
					csIM.IMNumber = WangwangNumber.Text;
					csIM.IMName = WangwangName.Text;
					csIM.ImageTip = WangwangIamgeTip.Text;
					break;
				case 3:
					csIM.IMNumber = YahooNumber.Text;
					csIM.IMName = YahooName.Text;
					csIM.ImageTip = YahooImageTip.Text;
					break;
			}
			// Either branch ends in a message and a redirect to the list page.
			if(csIM.ID == 0) {
				csIM.Insert();
				MessageBox.ShowAndRedirect(this.Page,"添加成功！","AdminCustomerServiceIM.aspx");
			}
			else {
				csIM.Update();
				MessageBox.ShowAndRedirect(this.Page,"更新成功！","AdminCustomerServiceIM.aspx");
			}
		}
	}
}
