/*
 * Runs the editor's image browser: it lists the subfolders and a paged set of images in an upload
 * folder, and lets the administrator upload, delete and create folders. The browsing state lives
 * in hidden fields such as CurrentImagesFolder, FileToDelete and isFile, which client script fills
 * in. Page_Load first works out the current folder from the query values or from the
 * administrator's saved habit, then calls DisplayImages to build the tiles. Button handlers run
 * after Page_Load and call DisplayImages again so their changes show. Client values such as
 * isEditor, uploadFile, parm and AppUrl are emitted as startup scripts.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.Components.Business;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Utility;
using TalleLor.Components.Configs;
using TalleLor.Components.Business.UserHabits;

namespace TalleLor.Web.Editor
{
	/// <summary>
	/// ftb_imagegallery 的摘要说明。
	/// </summary>
	public class ftb_imagegallery : CalveLiaAdminPage
	{
		// -----------------------------------------------------------------------
		// Variables
		// -----------------------------------------------------------------------		
		string InvalidFileTypeMessage = "您无法上传这种类型的文件。";
		string[] AcceptedFileTypes = new string[] {"jpg","jpeg","jpe","gif","png"};
		string AppUrl = "";

		// -----------------------------------------------------------------------
		// Settings
		// -----------------------------------------------------------------------
		bool UploadIsEnabled = true;        // Do you want to allow uploads?
		bool DeleteIsEnabled = true;        // Do you want to allow deletions?
		/// <summary>
		/// Fallback folder, used when no valid folder is given or the current folder has neither
		/// files nor subfolders.
		/// </summary>
		string DefaultImageFolder = "UploadFile/";

		protected System.Web.UI.WebControls.Panel MainPage;
		protected System.Web.UI.WebControls.Panel location;
		protected System.Web.UI.WebControls.Label gallerymessage;
		protected System.Web.UI.WebControls.Panel GalleryPanel;
		protected System.Web.UI.WebControls.Panel UploadPanel;
		protected System.Web.UI.WebControls.Literal Footer;
		protected System.Web.UI.HtmlControls.HtmlInputFile UploadFile;
		protected System.Web.UI.WebControls.Button UploadImage;
		protected System.Web.UI.WebControls.Button DeleteImage;
        protected System.Web.UI.WebControls.TextBox dirName;
        protected System.Web.UI.WebControls.Button createName;
		protected System.Web.UI.WebControls.Literal ResultsMessage;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden FileToDelete;
		protected System.Web.UI.HtmlControls.HtmlInputHidden RootImagesFolder;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentImagesFolder;
		protected System.Web.UI.HtmlControls.HtmlInputHidden isFile;
		protected System.Web.UI.WebControls.Panel iframePanel;
		private void InitScript()
		{
			UploadImage.Attributes["onclick"] = "FileTypeCheck();"; // Client-side script (FTB.imagegallery.js) to validate file type

			// Send editor information to the client
			string varblock = "<script>var isEditor = ";
			// isEditor is true only when there is no isOp query value. Any isOp value, even an
			// empty one, gives false.
			if(Request.QueryString["isOp"]==null)
			{
				varblock = varblock + "true";
			} 
			else 
			{
				varblock = varblock + "false";
			}
			// Passes the file input's client ID so client script can locate the upload field.
			varblock = varblock + ";\n var uploadFile = '" + UploadFile.ClientID + "'";
			varblock= varblock + ";\n</script>";
			RegisterStartupScript("isEditor",varblock);
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			InitScript();
			
			string parm = Request.QueryString["parm"];
			if (parm == null) parm = "0";
			decimal parmNumber;
			// A numeric parm is written as a bare JavaScript number, e.g. " 1e3" becomes 1e3.
			// NumberStyles.Float allows surrounding spaces, hence the Trim. Any other value is
			// written as a quoted, escaped string literal, e.g. abc becomes "abc". A missing parm
			// becomes 0.
			string parmScript = decimal.TryParse(parm, NumberStyles.Float, CultureInfo.InvariantCulture, out parmNumber)
				? parm.Trim()
				: HttpUtility.JavaScriptStringEncode(parm, true);
			Page.RegisterStartupScript("parm","<script>var parm = " + parmScript + "</script>");
			
			this.Page.SmartNavigation = false;

			// Folder resolution only happens when a non-empty "frame" value is present. Otherwise
			// the hidden fields keep their posted or markup values.
			string frame = Request["frame"] ?? "";
			DeleteImage.Attributes["onclick"] = "return checkDelete();";
			if (frame != "")
			{
				MainPage.Visible = true;
				iframePanel.Visible = false;
				//文件夹路径
				string rif = Request["rif"] ?? "";
				string cif = Request["cif"] ?? "";

				UserHabit hab = UserHabit.GetCurrent(this.CurrentAdmin.ID);
				// An rif of "-1" means reopen the saved location. The root becomes the default
				// folder, and the current folder is the habit with '|' removed. An empty habit is
				// first set to the default folder and saved.
				if(rif == "-1")
				{
					if(hab.LastImageFolderLocation == "")
					{
						hab.LastImageFolderLocation = DefaultImageFolder;
						hab.Update();
					}
					RootImagesFolder.Value = DefaultImageFolder;
					CurrentImagesFolder.Value = hab.LastImageFolderLocation.Replace("|","");
				}
				else
				{
					// Both rif and cif are needed. If either is missing, both fields fall back to
					// the default folder. The chosen current folder is then saved as the habit
					// when it changed, so a later "-1" request opens it.
					if((cif != "")&&(rif != ""))
					{
						RootImagesFolder.Value = rif;
						CurrentImagesFolder.Value = cif;
					}
					else
					{
						RootImagesFolder.Value = DefaultImageFolder;
						CurrentImagesFolder.Value = DefaultImageFolder;
					}
					string newHabit = CurrentImagesFolder.Value;
					if(hab.LastImageFolderLocation != newHabit)
					{
						hab.LastImageFolderLocation = newHabit;
						hab.Update();
					}
				}

				// Determine whether upload/delete are enabled
				UploadPanel.Visible = UploadIsEnabled;
				DeleteImage.Visible = DeleteIsEnabled;
			}

			// Show pictures
			DisplayImages();
			// Cleared after this load's display. Click handlers run later in the page cycle and
			// set their own message.
			ResultsMessage.Text = "";	// Reset any error messages on the form
			if (!IsPostBack)
			{
				// Set on first load only, to today's date in the server culture's short format, as
				// a suggested folder name.
				dirName.Text = System.DateTime.Now.ToShortDateString();
			}
		}
		
		public void DeleteImage_OnClick(Object sender, EventArgs e)
		{
			// Turns the posted path into a path relative to the upload root. With an upload path
			// P, "P/a\b.jpg" is lowercased, loses "p/" and has backslashes turned into slashes,
			// giving "a/b.jpg". That is then appended to SiteRootFolder + "p/".
			string cHead = SFile.UploadFilePathForAbsolute.ToLower() + "/";
			string filePath = FileToDelete.Value.ToLower().Replace(cHead, "").Replace("\\", "/");
			string fileFullPath = Utils.SiteRootFolder + cHead + filePath;
			string rootFullPath = Path.GetFullPath(Utils.SiteRootFolder + cHead);
			// Both paths are made absolute, and the request is dropped unless the target still
			// lies under the upload root. For example, "../x" segments that resolve outside it
			// only redisplay the gallery.
			if(!Path.GetFullPath(fileFullPath).StartsWith(rootFullPath, StringComparison.OrdinalIgnoreCase))
			{
				DisplayImages();
				return;
			}
			// isFile "false" selects folder deletion. DeleteDir's codes "0", "1" and "2" are
			// mapped to messages, and any other result is shown as returned.
			if(isFile.Value == "false")//删除文件夹
			{
				string result = SFile.DeleteDir(filePath);
				switch(result)
				{
					case "0":
						result = "删除成功。";
						break;
					case "1":
						result = "不能删除非空目录(有子目录)。";
						break;
					case "2":
						result = "不能删除非空目录(有文件)。";
						break;
					default:
						break;
				}
				ResultsMessage.Text = result;
				
			}
			else//删除文件
			{
				FileInfo fi = new FileInfo(fileFullPath);
				if (fi.Exists)
				{
					try
					{
						fi.Delete();
					}
					catch
					{}
						ResultsMessage.Text = "删除成功。";
				}
				
				#region 处理相应数据表
				// Drops one leading slash, then splits at the last '/' into folder (with its
				// trailing slash) and name. "a/b.jpg" gives dir "a/" and filename "b.jpg"; "b.jpg"
				// gives dir "" and filename "b.jpg".
				if(filePath.Length > 1 && filePath[0] == '/')
					filePath = filePath.Substring(1);
				int idx = filePath.LastIndexOf('/');
				string dir = "",filename = "";
				if(idx != -1)
				{
					idx++;
					dir = filePath.Substring(0,idx);
					filename = filePath.Substring(idx);
				}
				else
				{
					dir = "";
					filename = filePath;
				}
				SFile sf = new SFile(dir,filename);
				// The database records for the file's folder are read, and a null table counts as
				// empty. With exactly one row, the record is kept but blanked and updated;
				// otherwise it is deleted. Blanked records are later skipped by AddImage because
				// their FileName is empty.
				PageDataSource pds = sf.GetFileListForDB("", dir, 2, 1);
				DataTable dt = pds.DataSource;
				if(dt == null)
					dt = new DataTable();
				if(dt.Rows.Count == 1)
				{
					sf.FileName = "";
					sf.FileSize = 0;
					sf.Backup = "";
					sf.FileType = "";
					sf.SmallFileName = "";
					sf.SmallFileSize = 0;
					sf.Width = 0;
					sf.Height = 0;
					sf.BaseFileName = "";
					sf.Update();
				}
				else
				{
					sf.Delete();
				}
				#endregion
			}
			DisplayImages();
		}
		
		public void UploadImage_OnClick(Object sender, EventArgs e)
		{
			if(Page.IsValid)
			{
				// Page.IsValid reflects the page's validators. The current folder is stripped of
				// the upload-root prefix before being passed to AddFile with a new watermark
				// configuration.
				string cPath = CurrentImagesFolder.Value.ToLower().Replace(SFile.UploadFilePathForAbsolute.ToLower() + "/", "");
				WaterMarkConfig config = new WaterMarkConfig();
				SFile.AddFile(UploadFile.PostedFile,cPath,true,config);
			}
			else
				ResultsMessage.Text = InvalidFileTypeMessage;
			DisplayImages();
		}

		/// <summary>
		/// Fixed at 50 files per gallery page; the page index comes from the request through
		/// Utils.GetPageIndex.
		/// </summary>
		private int PageSize
		{
			get
			{
				return 50;
			}
		}
		private int CurrentPage
		{
			get
			{
				return Utils.GetPageIndex();
			}
		}

		// ----------------------------------------------------------------------
		// DisplayImages
		// ----------------------------------------------------------------------
		// Displays images in the currently selected folder
		// ----------------------------------------------------------------------

		public void DisplayImages()
		{
			//显示文件
			PageDataSource pds = SFile.ReturnFilesByPaged("1", CurrentImagesFolder.Value, PageSize, CurrentPage);
			string[] subDirs = SFile.ReturnDirectoriesArray(CurrentImagesFolder.Value);
			// A folder with no files and no subfolders falls back to the default folder. pds still
			// holds the earlier folder's empty page, while directoryList below is read for the new
			// folder.
			if(pds.NoDate && (subDirs == null || subDirs.Length == 0))
			{
				CurrentImagesFolder.Value = DefaultImageFolder;
			}
			//显示目录
			string[] directoryList = SFile.ReturnDirectoriesArray(CurrentImagesFolder.Value);
			string ApplicationRootPath = System.Web.HttpContext.Current.Request.PhysicalApplicationPath;
			// A bare "/" is mapped to the upload root plus a trailing slash.
			if(this.CurrentImagesFolder.Value == "/")
				CurrentImagesFolder.Value = SFile.UploadFilePathForAbsolute + "/";

			location.Controls.Clear();
			location.Controls.Add(new LiteralControl("当前目录：" + SFile.UploadFilePathForAbsolute + "/" + HttpUtility.HtmlEncode(CurrentImagesFolder.Value.ToLower().Replace(SFile.UploadFilePathForAbsolute.ToLower() + "/", ""))));

			AppUrl="";
			// When the site runs outside the web root, AppUrl becomes "/" + the run folder name.
			// It is sent to client script and prefixed to every icon and thumbnail URL.
			if (Utils.CurrentRunFolder!=RunFolder.Root)
			{
				AppUrl="/" + Utils.RunFolderName;
			}
			string AppUrls="<script> var AppUrl = \""+ AppUrl +"\"</script>";
			RegisterStartupScript("AppUrl",AppUrls);

			GalleryPanel.Controls.Clear();
			// With no files and no folders nothing is added, so the gallery panel stays empty and
			// the footer keeps its previous text.
			if((pds.DataSource == null || pds.DataSource.Rows.Count == 0) &&
				(directoryList == null || directoryList.Length == 0))
			{
				//没有文件夹也没有文件
			}
			else
			{
				// The "up" tile appears only when the current folder is below the upload root,
				// that is, not the root itself, "/" or empty.
				if(!(CurrentImagesFolder.Value.ToLower().Replace(SFile.UploadFilePathForAbsolute.ToLower() + "/", "") == "") && !(CurrentImagesFolder.Value == "/") && !(CurrentImagesFolder.Value == ""))
				{
					HtmlImage imgFolder = new HtmlImage();
					imgFolder.Src = AppUrl + "/editor/images/folder.up.gif";
					imgFolder.Attributes["unselectable"] = "on";
					imgFolder.Attributes["align"] = "absmiddle";
					imgFolder.Attributes["vspace"] = "36";

					string cpath = "";
					try
					{
						// Computes the parent folder by cutting at the last slash twice.
						// "uploadfile/a/b/" becomes "uploadfile/a/b", then "uploadfile/a", then
						// "uploadfile/a/". With no second slash the upload root is used. Any
						// exception leaves cpath as far as it got.
						int endIdx =CurrentImagesFolder.Value.Replace("\\","/").LastIndexOf("/");
						if(endIdx != -1)
						{
							cpath = CurrentImagesFolder.Value.Substring(0,CurrentImagesFolder.Value.Replace("\\","/").LastIndexOf("/"));
							endIdx = cpath.Replace("\\","/").LastIndexOf("/");
							if(endIdx != -1)
							{
								cpath = cpath.Substring(0,cpath.LastIndexOf("/"));
							}
							else
							{
								cpath = SFile.UploadFilePathForAbsolute;
							}
						}
						cpath += "/";
						
					}
					catch{}
					
					Panel divGallery = new Panel();
					divGallery.CssClass = "imageholder";
					divGallery.Attributes["unselectable"] = "on";
					divGallery.Attributes["onclick"] = "divClick(this,'');";
					divGallery.Attributes["ondblclick"] = "gotoFolder('" + HttpUtility.JavaScriptStringEncode(RootImagesFolder.Value) + "','" + HttpUtility.JavaScriptStringEncode(cpath) + "');";
					divGallery.Controls.Add(imgFolder);
			
					Panel divBorder = new Panel();
					divBorder.CssClass = "imagespacer";
					divBorder.Controls.Add(divGallery);
			
					Panel divTitle = new Panel();
					divTitle.CssClass = "titleHolder";
					divTitle.Controls.Add(new LiteralControl("向上"));
					divBorder.Controls.Add(divTitle);
					divBorder.ToolTip = "双击到上一层目录！";

					GalleryPanel.Controls.Add(divBorder);
				}

				// Each subfolder becomes a tile. A click selects its full path, and a double-click
				// navigates with the path relative to the upload root. ApplicationRootPath is
				// stripped from the name in case it is absolute. A tile that throws is skipped.
				foreach(string dir in directoryList)
				{
					try
					{					
						string fullpath = dir.ToString();

						HtmlImage img = new HtmlImage();
						img.Src = AppUrl + "/editor/Images/folder.big.gif";
						img.Attributes["unselectable"] = "on";
						img.Attributes["align"] = "absmiddle";
						img.Attributes["vspace"] = "29";
			
						Panel divGallery = new Panel();
						divGallery.CssClass = "imageholder";
						divGallery.Attributes["unselectable"] = "on";
						divGallery.Attributes["onclick"] = "divClick(this,'" + HttpUtility.JavaScriptStringEncode(CurrentImagesFolder.Value + fullpath) +"');";
						divGallery.Attributes["ondblclick"] = "gotoFolder('" + HttpUtility.JavaScriptStringEncode(RootImagesFolder.Value) + "','" + HttpUtility.JavaScriptStringEncode(CurrentImagesFolder.Value.ToLower().Replace(SFile.UploadFilePathForAbsolute.ToLower() + "/", "") + fullpath.Replace(ApplicationRootPath,"")) + "');";
						divGallery.Controls.Add(img);
			
						Panel divBorder = new Panel();
						divBorder.CssClass = "imagespacer";
						divBorder.Controls.Add(divGallery);
			
						Panel divTitle = new Panel();
						divTitle.CssClass = "titleHolder";
						divTitle.Controls.Add(new LiteralControl(fullpath.Replace(ApplicationRootPath,"").Replace("/","")));
						divBorder.Controls.Add(divTitle);
						divBorder.ToolTip = "双击进入此目录！";

						GalleryPanel.Controls.Add(divBorder);
					}
					catch
					{
					}
				}
				// The pager footer uses the URL template from GetLocation, whose $CPage$ marker
				// stands for the page number. Links target the parent frame.
				Pagin pr = new Pagin(true, pds.PageCount, pds.CurrentPage, pds.RecordCount, pds.PageSize);
					
				string location = GetLocation();

				this.Footer.Text = pr.GetFooter(location,"","_parent");

				//从数据源中取出数据，生成相应的图片和目录界面
				//显示文件
				if(pds.DataSource != null)
				{
					// Each row of the current page becomes an SFile and is rendered by AddImage.
					foreach(DataRow dr in pds.DataSource.Rows)
					{
						AddImage(new SFile(dr));
					}
				}
				gallerymessage.Text = "";
			}
		}

		/// <summary>
		/// Casts each element in turn, so an element that is not an SFile throws
		/// InvalidCastException.
		/// </summary>
		private SFile[] GetSFileListFromArray(object[] sou)
		{
			SFile[] sf = new SFile[sou.Length];
			for(int i=0; i<sf.Length; i++)
			{
				sf[i] = (SFile)sou[i];
			}
			return sf;
		}
		private string GetLocation()
		{
			string rif = Request.QueryString["rif"];
			string cif = Request.QueryString["cif"];
			string ftb = Request.QueryString["ftb"];
			if(rif ==null)
				rif = "";
			if(cif ==null)
				cif = "";
			if(ftb ==null)
				ftb = "";
			string strRet;
			string isEditor = Request.QueryString["isOp"];
			if(isEditor == null)
				isEditor = "0";

			// Rebuilds this page's query with rif, cif, ftb and isOp (defaulting to "0"), adding
			// the $CPage$ marker for the pager.
			strRet = "ftb.imagegallery.aspx?rif=" + rif + "&cif=" + cif + "&ftb=" + ftb + "&isOp=" + isEditor + "&page=$CPage$";
			return strRet;
		}
		private void AddImage(SFile sf)
		{
			// Records blanked by DeleteImage_OnClick have an empty FileName and are not shown.
			if(sf.FileName == "")
				return;
			try
			{
				HtmlImage img = new HtmlImage();
				img.Src = AppUrl + sf.SmallFullAbsoluteUrlPathAndName;
				// The thumbnail's size is scaled with a 95-pixel maximum, and only its width is
				// set on the image.
				Size isize = SFile.GetSizeForMax(sf.Width,sf.Height,95);
				img.Width = isize.Width;
				img.Attributes["unselectable"] = "on";
				img.Attributes["align"] = "absmiddle";
			
				Panel divGallery = new Panel();
				divGallery.CssClass = "imageholder";
				// A click passes the full image URL and its dimensions to divClick. A double-click
				// hands the same values to returnImage, which picks the image.
				divGallery.Attributes["onclick"] = "divClick(this,'" + sf.FullAbsoluteUrlPathAndName + "',true," + sf.Width.ToString() + "," + sf.Height.ToString() + ");";
				divGallery.Attributes["ondblclick"] = "returnImage('" + sf.FullAbsoluteUrlPathAndName + "','" + sf.Width.ToString() + "','" + sf.Height.ToString() + "');";
				divGallery.Controls.Add(img);
			
				Panel divBorder = new Panel();
				divBorder.CssClass = "imagespacer";
				divBorder.Controls.Add(divGallery);

				Panel divTitle = new Panel();
				divTitle.CssClass = "titleHolder";
				divTitle.Controls.Add(new LiteralControl(sf.FileName + "<BR>" + sf.Width.ToString()+"x"+sf.Height.ToString()));
				divBorder.Controls.Add(divTitle);
				divBorder.ToolTip = "双击选择图片！";

				GalleryPanel.Controls.Add(divBorder);
			}
			catch
			{
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// Set before InitializeComponent and base.OnInit, so anything reading it during
			// initialisation sees layer 1.
			Utils.CurrentFolderLayer = 1;
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.UploadImage.Click += new System.EventHandler(this.UploadImage_OnClick);
			this.DeleteImage.Click += new System.EventHandler(this.DeleteImage_OnClick);
            this.createName.Click += new System.EventHandler(this.createName_Click);
		}
		#endregion

        private void createName_Click(object sender, EventArgs e)
        {
            // Builds the new folder's path relative to the upload root, using backslashes. With a
            // current folder "P/a/", the relative part "a/" becomes "a\", and the name "new" gives
            // "a\new".
            string cHead = CurrentImagesFolder.Value.ToLower().Replace(SFile.UploadFilePathForAbsolute.ToLower() + "/", "");
            string filePath = dirName.Text.Trim();

            if(filePath == "")
            {
                ResultsMessage.Text = "请输入要创建目录的名称。";
                return;
            }

            cHead = cHead.Replace('/', '\\') + filePath;

            //创建目录
            string result = SFile.CreateDirForImage(cHead);
            bool isCreate = false;
            // "0" means created and "1" means it already exists; any other result is shown as
            // returned. The gallery is redrawn only after a successful creation.
            switch(result)
            {
                case "0":
                    result = "新建成功。";
                    isCreate = true;
                    break;
                case "1":
                    result = "此目录已经存在。";
                    break;
                default:
                    break;
            }
            ResultsMessage.Text = result;
            if(isCreate)
                DisplayImages();
        }
        
   }
}
