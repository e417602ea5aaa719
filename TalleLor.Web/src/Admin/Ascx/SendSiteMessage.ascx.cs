/*
 * Lets an admin send a site message to users listed by email, to every user, or to one user group,
 * and also reply to a received message. The query string sets the starting state. A uid value is a
 * comma list of user IDs whose emails fill the recipient box. A messageID value switches to reply
 * mode, aimed at the original sender, and that message is marked as replied after sending. Each
 * accepted recipient gets one inserted message with sender ID -1.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

using TalleLor.Components ;
using TalleLor.Components.Utility ;
using TalleLor.Components.WebBase ;
using TalleLor.Components.Configs ;
using TalleLor.Components.Business ;


namespace TalleLor.Web.Admin.Ascx
{
	using UserGroup = TalleLor.Components.Business.UserGroup;
	public class SendSiteMessage : TalleLor.Components.WebBase.CalveLiaControl
	{
		#region UI Controls
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox RecipientName;
		protected System.Web.UI.WebControls.CheckBox isSendAll;
		protected System.Web.UI.WebControls.DropDownList userGroupList;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.WebControls.TextBox Subject;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected TalleLor.Controls.HtmlEditor Content;
		protected System.Web.UI.WebControls.Button Send;
		protected System.Web.UI.WebControls.Button Preview;
		#endregion

		#region private data
		/// <summary>
		/// ID of the message being answered, taken from messageID; it is 0 when not replying and is
		/// used as ParentID for every message sent.
		/// </summary>
		private int id = 0;
		#endregion
		#region Events
		protected void Page_Load(object sender, System.EventArgs e)
		{
			Page.SmartNavigation = false;
			id = Utils.GetID(Request.QueryString["messageID"]);
				
			if(IsPostBack == false)
			{
				InitData();
			}
			// Startup scripts are not kept across postbacks, so Script runs on every request.
			Script();
		}
		#endregion
		#region Deal
		private void InitData()
		{
			Content.Width = 600;
			Content.Height = 250;
			Content.FormBar=false;
			Content.TableBar=false;
			Content.StyleID="styleID";

			if(Request.QueryString["uid"]!=null)
			{
				string uids=Request.QueryString["uid"].ToString();
				string[] name=uids.Split(',');
				string emailStr="";
				User u;
				for(int i=0;i<name.Length;i++)
				{
					u=new User(Convert.ToInt32(name[i]));
					if(u.Email!="")
					{
						emailStr+=u.Email+",";
					}
				}
				if(emailStr!="")
				{
					emailStr=emailStr.Substring(0,emailStr.Length-1);
				}
				RecipientName.Text=emailStr;
			}
			// Reply mode replaces any uid recipients with the original sender's email and hides
			// the group choices.
			if(Request.QueryString["messageID"] != null)
			{
				SiteMessage msg = new SiteMessage(id);
				User userBus = new User(msg.SenderUserID);
				RecipientName.Text = userBus.Email;
				Subject.Text = "Re："+msg.Subject;
				isSendAll.Visible = false;
				userGroupList.Visible = false;
			}
			else
			{
				UserGroup userGroup = new UserGroup();
				userGroup.InitUserGroupDDL(userGroupList);
			}
		}

		private void Script()
		{
			isSendAll.Attributes["onclick"] = "checkBox_click()";
			userGroupList.Attributes["onchange"] = "userGroupList_change()";
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append(@"<script language = 'javascript'>");
			// The client functions bound above read these variables to find the controls by their
			// generated IDs.
			stringBuilder.Append(@"var isSendAll = '" + isSendAll.ClientID + "';\n");
			stringBuilder.Append(@"var userGroupList = '" + userGroupList.ClientID + "';\n");
			stringBuilder.Append(@"var recipientName = '" + RecipientName.ClientID + "';\n");
			stringBuilder.Append(@"</script>");

			this.Page.RegisterStartupScript("aa", stringBuilder.ToString());
		}
		#endregion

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
			Send.Click += new EventHandler(Send_Click);
		}
		#endregion
		#region Deal
		private void Send_Click(object sender, EventArgs e)
		{
			bool flag = false;
			SiteMessage msg = new SiteMessage();
			if(isSendAll.Checked == true)
			{ 
				// "-1" loads every user through GetUsers; any other value is used as a UserGroup
				// ID.
				if(userGroupList.SelectedValue == "-1")
				{
					User userBus = new User();
					dt = userBus.GetUsers();
				}
				else
				{
					UserGroup userGroup = new UserGroup(Convert.ToInt32(userGroupList.SelectedValue));
					dt = userGroup.Users;
				}
				if(dt != null)
				{
					// One SiteMessage object is refilled and inserted once per row, using the
					// row's UserID column.
					foreach (DataRow dr in dt.Rows)
					{
						msg.ParentID = id;
						msg.RecipientUserID = Convert.ToInt32(dr["UserID"]);
						msg.SenderUserID = -1;
						msg.Subject = Subject.Text;
						msg.Content = Content.Text;
						msg.Insert();
						flag = true;
					}
				}
			}
			else
			{
				// Each entry is looked up as split; an entry with no matching user has ID 0 and is
				// skipped.
				string[] userName = RecipientName.Text.Trim().Split(',');
				User userBus;
				foreach(string s in userName)
				{
					userBus = new User(s);
					if(userBus.ID != 0)
					{
						msg.ParentID = id;
						msg.RecipientUserID = userBus.ID;
						msg.SenderUserID = -1;
						msg.Subject = Subject.Text;
						msg.Content = Content.Text;
						msg.Insert();
						flag = true;
					}
				}
			}
			// flag is set only by an insert, so the not-found alert also appears when a chosen
			// group yields no rows.
			if(flag == true)
			{
				MessageBox.Show(this.Page, "发送成功！");
			}
			else
			{
				MessageBox.Show(this.Page, "此会员不存在！");
			}
			// The answered message is marked as replied whether or not anything was sent.
			if(id != 0)
			{
				msg = new SiteMessage(id);
				msg.IsReply = true;
				msg.Update();
			}
			InitData();	
		}
		#endregion
	}
}
