/*
 * Uploads one or more files into a folder the admin picks from a drop-down list. InitData fills
 * that list on the first request. Button1_Click turns the chosen folder into a path relative to
 * the upload root, saves each non-empty posted file through SFile.AddFile, and reports the number
 * saved in a script alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 上传文件
	/// </summary>
	public class UploadFile : CalveLiaControl
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DropDownList dirs;
		protected System.Web.UI.HtmlControls.HtmlInputFile files;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.Page.SmartNavigation = false;
			if(!IsPostBack) InitData();
		}

		private void InitData()
		{
			dirs = SFile.GetDirDropDownList(dirs);
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Example: with upload root "/Upload" and selection "/Upload/Goods", the path becomes
			// "/upload/goods/" and then "goods/". Both sides are lower-cased so the prefix matches
			// regardless of case.
			string path = (dirs.SelectedValue.ToLower() + "/").Replace("//", "/").Replace(SFile.UploadFilePathForAbsolute.ToLower() + "/", "");
			int count = 0;
			// Set for any non-empty file, even when AddFile fails, so the alert still appears with
			// a lower count.
			bool uploaded = false;
			// Overwritten by each AddFile call, so the folder-size tip uses the count from the
			// last file processed.
			int folderFileCount = 0;
			for(int i = 0; i < Request.Files.Count; i++)
			{
				if(Request.Files[i].ContentLength != 0)
				{
					if(SFile.AddFile(Request.Files[i], path, true, out folderFileCount)) count++;
					uploaded = true;
				}
			}

			string tip = "";
			if(SFile.CheckOneFolderImages(folderFileCount))
			{
				tip = "\\n\\n\\n温馨提示：\\n\\n\u3000\u3000建议一个文件夹下上传的文件不要太多,您可以建多个文件夹存放图片.";
			}
			if(uploaded)
			{
				Response.Write("<script>alert(\"上传了" + count + "个文件！" + tip + "\")</script>");
			}
		}
	}
}
