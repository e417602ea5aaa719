/*
 * Shows the activation state in an admin control and sends a typed key for activation. Page_Load
 * sets the key box from the Utils flags and the VerTime setting, then wires client script on every
 * request. The save button's Click, hooked in InitializeComponent, passes the key to
 * Submit.ExecActiveStart and prints Utils.NoValidResion.
 */
namespace TalleLor.Web.Admin.Ascx {
	using System;

	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	using TalleLor.Components;
	using TalleLor.Components.Business;
	using TalleLor.Components.Utility;
	using Configs = TalleLor.Components.Business.Configs;
	
	public class ActiveCDKey : System.Web.UI.UserControl {
		protected TextBox cdKey;
		protected TextBox domain;
		protected Button save;
		protected Literal result;
		protected void Page_Load(object sender, EventArgs e) {
			//获得CDKey

			if( Utils.IsValid == 2 || !Utils.IsBusiness ) {
				cdKey.Text = "已激活" ;
				if(!Utils.IsBusiness) {
					cdKey.Enabled = false;
					save.Enabled = false;
				}
				else {
					Config cf = Config.Current;
					// VerTime "1" or "2" appends VerLimitTime as the expiry, "0" appends the
					// permanent-use note, and any other value leaves the label bare.
					switch(cf.SystemConfigs[Configs.SysConfName.VerTime].ToString()) {
						case "1":
						case "2":
							cdKey.Text += " --- 过期时间" + cf.SystemConfigs[Configs.SysConfName.VerLimitTime];
							break;
						case "0":
							cdKey.Text += " --- 永久使用";
							break;
						default:
							break;
					}
				}
			}
			// The 100 ms delay lets the postback begin before dis gets the button, while the
			// relabel happens at once.
			save.Attributes["onclick"] = "setTimeout('dis(document.getElementById(\"" + save.ClientID + "\"))',100);this.value = '正在验证……';";

			cdKey.Attributes["onkeyup"] = "checkKey(this,'" + save.ClientID + "');";
			cdKey.Attributes["onmousedown"] = "checkKey(this,'" + save.ClientID + "');";
			cdKey.Attributes["onmouseup"] = "checkKey(this,'" + save.ClientID + "');";
			cdKey.Attributes["onchange"] = "checkKey(this,'" + save.ClientID + "');";

			domain.ReadOnly = true;
			domain.Text = Utils.Domain;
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
			save.Click += new EventHandler(save_Click);
		}
		#endregion
		/// <summary>
		/// 确定
		/// </summary>
		private void save_Click(object sender, EventArgs e) {

			Submit.ExecActiveStart(cdKey.Text);
			// This is read after ExecActiveStart returns, so the message follows that call.
			result.Text = Utils.NoValidResion;
			
		}
	}
}
