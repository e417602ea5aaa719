/*
 * Uploads a certificate file and stores its number in the site configuration. Page_Load fills in
 * the number from config on the first request and, on every request, reports whether bazs.cert
 * exists at the site root. UpButton_Click checks the extension, writes the file over any earlier
 * one, and then saves the number through SaveCertInfo. With no file chosen it saves only the
 * number, and only if a certificate already exists.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TalleLor.Components;
using TalleLor.Components.Business;

namespace TalleLor.Web.Admin
{
	using Config = TalleLor.Components.Business.Config;
	/// <summary>
	/// 上传证书
	/// </summary>
	public class UpCert : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlTable Table;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button UpButton;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack) InitData();
			if(IsUploadCert())
			{
				Label1.Text = "你的证书已上传";
			}
			else
			{
				Label1.Text = "你还未上传证书";
			}
		}

		/// <summary>
		/// 证书文件是否已存在
		/// </summary>
		private bool IsUploadCert()
		{
			string root = Utils.SiteRootAndPath;
			// The same site-root path is used when saving, so this check and the upload agree.
			return SFile.ExistsFile(root + "bazs.cert");
		}

		private void InitData()
		{
			Config config = Config.Current;
			TextBox1.Text = config.BasicInfo[Components.Business.Configs.BasicConfigNames.CertNumber].ToString();
		}

		/// <summary>
		/// 保存证书信息
		/// </summary>
		private void SaveCertInfo()
		{
			string text = TextBox1.Text;
			Config config = Config.Current;
			// The number passes through Utils.GetFilterSql before being stored, and config.Update
			// persists it.
			config.BasicInfo[Components.Business.Configs.BasicConfigNames.CertNumber] = Utils.GetFilterSql(text);
			config.Update();
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.UpButton.Click += new System.EventHandler(this.UpButton_Click);
		}
		#endregion

		private void UpButton_Click(object sender, System.EventArgs e)
		{
			if(Request.Files.Count == 0) return;

			string fileName = Request.Files[0].FileName;
			if(fileName.Length > 0)
			{
				// Takes the text after the last dot; a name with no dot gives index -1 + 1 = 0, so
				// the whole name is compared. The comparison ignores case, so x.CERT passes.
				string ext = fileName.Substring(fileName.LastIndexOf(".") + 1);
				if(string.Compare(ext, "cert", true) != 0)
				{
					Response.Write("<script>window.alert('你选择的文件类型有错，请重新选择');</script>");
					return;
				}

				string upPath = Server.MapPath("Up");
				// The file is written only when an Up folder exists under this page's directory,
				// though it is saved to the site root; the number is saved either way.
				if(Directory.Exists(upPath))
				{
					// Read before saving so the alert can tell a replacement from a first upload.
					bool existed = IsUploadCert();
					Request.Files[0].SaveAs(Utils.SiteRootAndPath + "bazs.cert");
					Label1.Text = "你的证书已上传";
					if(existed)
					{
						Response.Write("<script>window.alert('证书修改成功');</script>");
					}
					else
					{
						Response.Write("<script>window.alert('证书上传成功');</script>");
					}
				}
				SaveCertInfo();
			}
			else
			{
				// With no file chosen, an existing certificate is required before the number alone
				// is saved.
				if(!IsUploadCert())
				{
					Response.Write("<script>window.alert('你没有选择的文件');</script>");
					return;
				}
				SaveCertInfo();
				Response.Write("<script>window.alert('证书修改成功');</script>");
			}
		}
	}
}
