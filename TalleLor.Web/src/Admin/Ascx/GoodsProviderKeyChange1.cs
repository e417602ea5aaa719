/*
 * Takes an uploaded key file and hands its bytes to GoodsProvider.SetTemplateEncryptKey, returning
 * to GoodsProvider.aspx?op=4 on success and showing an error message otherwise. Every load clears
 * that message and registers a client variable named submit pointing at the submit button.
 */
namespace TalleLor.Web.Admin.Ascx
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components;
    using TalleLor.Components.WebBase;
    using TalleLor.Controls;
    using TalleLor.Components.Business;
	using System.IO;

	public class GoodsProviderKeyChange1 : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
  		protected System.Web.UI.HtmlControls.HtmlInputFile encFile;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Literal result;
		protected System.Web.UI.WebControls.Button submit;
	

		protected void Page_Load(object sender, System.EventArgs e)
		{
			result.Text = "";
			InitData();

		}

		private void InitData()
		{
			GoodsProvider gp = new GoodsProvider();
			int count = gp.GetEncryptCount();

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("<script>");
			sb.Append("var submit = document.getElementById('" + this.submit.ClientID + "');\n");
			sb.Append("</script>");
			this.Page.RegisterStartupScript("ss",sb.ToString());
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

		}
		#endregion

		protected void submit_Click(object sender, System.EventArgs e)
		{

			// With no uploaded file, the required validator is marked invalid so that its message
			// shows.
			if(this.Request.Files.Count == 0)
			{
				RequiredFieldValidator1.IsValid = false;
				return;
			}
			Stream fileStream = this.Request.Files[0].InputStream;
			// The whole upload is read into one byte array, sized from the stream length.
			byte[] key = new byte[fileStream.Length];
			fileStream.Read(key,0,key.Length);
			fileStream.Close();
			
			// Files under 6 bytes are rejected before the key is passed on. A false result from
			// SetTemplateEncryptKey shows the same message.
			if(key.Length < 6)
			{
				result.Text = "密钥文件格式不正确！";
				return;
			}
			if(GoodsProvider.SetTemplateEncryptKey(key))
			{
				this.Response.Redirect("GoodsProvider.aspx?op=4");
			}
			else
			{
				result.Text = "密钥文件格式不正确！";
				return;
			}
		}
	}
}
