using System;
using System.Data;
using System.Text;
using System.Web;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 发放礼券（AdminGiftCertificate.aspx?op=2）：选一张礼券，按会员Email（每行一个）发给会员，每人得一张。
	/// </summary>
	public class SendGiftCertificate : CalveLiaControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.DropDownList GCID;
		protected System.Web.UI.WebControls.TextBox Emails;
		protected System.Web.UI.WebControls.Button Send;
		protected System.Web.UI.WebControls.Literal Result;

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				DataTable dt = new GiftCertificate().GetGiftCertificates();
				GCID.DataTextField = "GCName";
				GCID.DataValueField = "GCID";
				GCID.DataSource = dt;
				GCID.DataBind();
			}
		}

		protected void Send_Click(object sender, EventArgs e)
		{
			GiftCertificate gc = new GiftCertificate(Utils.GetID(GCID.SelectedValue));
			StringBuilder notFound = new StringBuilder();
			int sent = 0;
			foreach (string line in Emails.Text.Split('\n'))
			{
				string email = line.Trim();
				if (email.Length == 0)
					continue;
				TalleLor.Components.Business.User u = new TalleLor.Components.Business.User(email);
				if (u.ID == 0)
				{
					notFound.Append(" " + HttpUtility.HtmlEncode(email));
					continue;
				}
				gc.AddUser(u.ID);
				sent++;
			}
			Result.Text = "已发放 " + sent + " 张。" + (notFound.Length > 0 ? "没有此会员：" + notFound : "");
		}
	}
}
