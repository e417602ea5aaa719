/*
 * Shows one help entry, chosen by the id query value, inside a full skin page that has MainHeader,
 * HelpLeftMenu and MainFooter controls. The entry's title goes to the page title and to both the
 * header and body literals, with its content and join date beside it.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components.WebBase;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.Configs;

namespace TalleLor.Web.Skin
{
	public class HelpItem : TalleLor.Components.WebBase.CalveLiaControlFullPage
	{
		#region UI Controls
		protected System.Web.UI.WebControls.Literal CurrentHelpTitle;
		protected System.Web.UI.WebControls.Literal CurrentHelpContent;
		protected System.Web.UI.WebControls.Literal PublishDate;


		protected System.Web.UI.WebControls.Literal HeaderTitle;
		protected System.Web.UI.WebControls.Literal HeaderBulletinDate;
		protected System.Web.UI.WebControls.Literal HeaderKeyWords;
		protected System.Web.UI.WebControls.Literal HeaderDescription;
		protected System.Web.UI.HtmlControls.HtmlForm form;
		protected TalleLor.Web.Skin.MainHeader MainHeader;
		protected TalleLor.Web.Skin.HelpLeftMenu HelpLeftMenu;
		protected TalleLor.Web.Skin.MainFooter MainFooter;
		#endregion
		#region Events
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The entry is reloaded on every request, postbacks included.
			InitHelp(TalleLor.Components.Utils.GetID(Request.QueryString["id"]));
		}
		#endregion

		#region Initialize Data
		private void InitHelp(int id)
		{
			TalleLor.Components.Business.Help help=new TalleLor.Components.Business.Help(id);
			//InitHeader
			BinderLiteral(HeaderTitle,help.Title);

			BinderTitle(help.Title);
			BinderLiteral(CurrentHelpTitle,help.Title);
			BinderLiteral(CurrentHelpContent,help.Content);
			// ToShortDateString uses the current thread's culture, so the date format shown
			// follows that culture.
			BinderLiteral(PublishDate,help.JoinDate.ToShortDateString());
		}
		#endregion

		#region Web Designer generated code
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

		}
		#endregion
	}
}
