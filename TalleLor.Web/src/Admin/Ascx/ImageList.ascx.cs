/*
 * Admin image browser: lists uploaded images page by page for one folder and sort order, shows
 * subfolders on the first page, and can create a folder, rescan files or make a thumbnail. State
 * travels in the key query value, split into keys as sort code, folder and a third part, and every
 * sort, pager and folder link is rebuilt from it. Page_Load parses keys first. InitData then binds
 * the images, whose ItemDataBound fills sb, and only after that writes sb out as the imgList
 * script.
 */
namespace TalleLor.Web.Admin.Ascx {
	using System;
	using System.Data;
	using System.Drawing;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components;
	using TalleLor.Components.WebBase;
	using TalleLor.Components.Business;
	using TalleLor.Components.Utility;
	using TalleLor.Controls;
	
	public class ImageList : CalveLiaControl {
		protected TextBox dirName;
		protected Button createDiv;
		protected RegularExpressionValidator RegularExpressionValidator2;
		protected RequiredFieldValidator RequiredFieldValidator1;
		protected Literal Pager;
		protected Button refresh;
		protected DropDownList dirs;
		protected Literal location;
		protected HtmlAnchor size;
		protected HtmlAnchor date;
		protected HtmlAnchor path;
		protected HtmlAnchor width;
		protected System.Web.UI.WebControls.Repeater FolderList;
		protected System.Web.UI.WebControls.Repeater DLImageList;
		protected int CurrentPage;
		protected int PageSize;
		protected int PageCount;
		protected int ReocrdCount;
		protected SFile sf = null;
		protected string[] outer = new string[]{"0","",""};
		protected string[] keys = new string[]{"0","",""};
		/// <summary>
		/// Collects "list{id}/" for each bound image, e.g. ids 5 and 9 give "list5/list9/".
		/// </summary>
		StringBuilder sb = new StringBuilder();
		Size nSize = new Size(0,0);
		protected TalleLor.Controls.Pagination p;
		protected TalleLor.Components.Utility.Pagin pa1;

		protected void Page_Load(object sender, EventArgs e) {
		
			//生成图片
			if( Request.QueryString["CreateImage"] != null && Request.QueryString["path"] != null ) {
				CreateSmallImage(Request.QueryString["path"]);
			}

			// A missing key becomes "" and splits into one empty part, which overwrites keys[0].
			// "3_photos_old/_x" has four parts and gives sort "3", folder "photos_old/" and "x";
			// with three parts or fewer, they fill keys from the start and the rest keep their
			// defaults.
			string[] get = (Request.QueryString["key"]+"").Split('_');
			if (get.Length > keys.Length)
			{
				// A folder name may itself hold '_': the parts between the first and the last are the folder.
				keys[0] = get[0];
				keys[1] = string.Join("_", get, 1, get.Length - 2);
				keys[2] = get[get.Length - 1];
			}
			else
				get.CopyTo(keys,0);

			if( !IsPostBack ) {
				dirs = SFile.GetDirDropDownList(dirs);
				dirs.Attributes["onchange"] = "goToFolder('',this)";
				//如果当前目录等于dirs中某一目录，则选中
				for( int i=0;i<dirs.Items.Count;i++ ) {
					string temp = dirs.Items[i].Value;
					// The text after the first '/', plus a trailing '/', is compared
					// case-insensitively with the folder, e.g. "x/Photos" matches "photos/"; if
					// several items match, the last one wins.
					temp = temp.Substring(temp.IndexOf('/') + 1) + "/";
					if( string.Compare(keys[1],temp,true) == 0 ) {
						dirs.SelectedIndex = i;
					}
				}
				CurrentPage = Utils.GetID(Request.QueryString["page"]);
				if(CurrentPage == 0) CurrentPage = 1;

				dirName.Text = DateTime.Now.ToShortDateString();
												
				InitData();
			}
			location.Text = Server.HtmlEncode(SFile.UploadFilePathForAbsolute + "/" + keys[1]);
			InitScript();
		}
		private void CreateSmallImage(string _path) {
			SFile sf = new SFile();
			// Slashes become backslashes and doubled backslashes collapse, so "up/" joined with
			// "/a.jpg" ends as up\a.jpg.
			_path = SFile.UploadFilePath + _path;
			_path = _path.Replace("/","\\").Replace("\\\\","\\");
			if( IsInUploadFolder(_path) ) {
				sf.GetThumbnailImage(_path);
			}
			Utils.Write("Over");
		}
		private bool IsInUploadFolder(string _path) {
			string basePath = (SFile.UploadFilePath + "").Replace("/","\\");
			string fullBase = System.IO.Path.GetFullPath(basePath == "" ? "." : basePath).TrimEnd('\\') + "\\";
			string fullPath = System.IO.Path.GetFullPath(_path);
			return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
		}
		private void InitScript() {
			string str = "<script>var k = \"" + HttpUtility.JavaScriptStringEncode(string.Join("_",keys)) + "\";\n";

			str += "page = \"" + Utils.GetPageIndex() + "\";\nvar key = k.split(\"_\");</script>";
			Page.RegisterStartupScript("key",str);
			
		}
		private SFile[] GetList(object[] o) {
			SFile[] r = new SFile[o.Length];
			for(int i=0;i<r.Length;i++) {
				r[i] = (SFile)o[i];
			}
			return r;
		}
		private void InitData() {
			InitSize();
			int page = Utils.GetPageIndex();
			PageDataSource ds = SFile.ReturnFilesByPaged(keys[0],keys[1],30,page);

			Pagin clsPa = new Pagin( true, ds.PageCount, ds.CurrentPage, ds.RecordCount, ds.PageSize );
			// $CPage$ marks where the pager puts the page number, and the key is URL-encoded so
			// the folder text stays one query value.
			Pager.Text = clsPa.GetFooter("ImagesManage.aspx?page=$CPage$&key="+HttpUtility.UrlEncode(string.Join("_",keys)),"");
			
			DLImageList.DataSource = ds.DataSource;
			DLImageList.DataBind();
			InitOrder();
			string[] Flist = SFile.ReturnDirectoriesArray(keys[1]);
			// Folders are listed only on the first page; later pages show images alone.
			if( Utils.GetPageIndex() == 1 ) {
				Flist = InitFolder(Flist);
				FolderList.DataSource = Flist;
				FolderList.DataBind();
			}
			// Must follow DLImageList.DataBind, because that binding is what fills sb.
			Page.RegisterClientScriptBlock("imageList","<script>var imgList = \"" + sb.ToString() + "\"</script>");
		}

		private string[] InitFolder(string[] fs) {
			
			// Outside the root, an empty entry is put first, and GetName, GetImgUrl and
			// GetDeleteButton render it as the up link with no delete button.
			if( keys[1] != "" ) {
				string[] sr = new string[fs.Length + 1];
				fs.CopyTo(sr,1);
				sr[0] = "";
				fs = sr;
			}
			
			return fs;
		}
		#region
		protected string GetName(object o) {
			return o.ToString() == "" ? "向上..." : o.ToString();
		}
		protected string GetDeleteButton(object o) {
			string str = "删除:<a href=\"#1\" onmousedown=\"return deleteOne1('" + o + "')\"><img alt=\"删除此目录\" src=\"Images/del.gif\"></a>";
			if( o.ToString() == "") str = "";
			return str;
		}
		protected string GetImgUrl(object o) {
			if( o.ToString() == "" ) {
				return "../editor/images/folder.up.gif";
			}
			else
				return "../editor/Images/folder.big.gif";
		}
		#endregion
		private void InitSize() {
			nSize = new Size(SFile.ConfigWidth,SFile.ConfigHeight);
			// Square images use this size; other images are sized by getSize with the same limit
			// of 90.
			nSize = SFile.GetSizeForMax(nSize, 90);
		}
		private Size getSize(int _width, int height) {
			Size s = new Size(_width,height);
			s = SFile.GetSizeForMax(s,90);
			return s;
		}
		private void InitOrder() {
			// snew copies keys, so each header link keeps the folder and third part and changes
			// only the sort code.
			string[] snew = new string[keys.Length];
			keys.CopyTo(snew,0);
			// Each column owns a pair of codes: time 0/1, size 2/3, name 4/5, dimensions 6/7. If
			// the odd code is active, the header shows an up arrow and links to the even code; if
			// the even code is active, it shows a down arrow and links to the odd one; an inactive
			// column links to its odd code. E.g. with key "3", size shows the up arrow and links
			// to "2", and the other columns link to 1, 5 and 7.
			if( keys[0] == "1" ) {
				snew[0] = "0";
				date.InnerText = "时间↑";
			}
			else {
				if( keys[0] == "0" ) {
					date.InnerText = "时间↓";
				}
				snew[0] = "1";
			}
			date.HRef = GetOrderID(snew);

			if( keys[0] == "3") {
				snew[0] = "2";
				size.InnerText = "大小↑";
			}
			else {
				if( keys[0] == "2" ) {
					size.InnerText = "大小↓";
				}
				snew[0] = "3";
			}
			size.HRef = GetOrderID(snew);

			if( keys[0] == "5") {
				snew[0] = "4";
				path.InnerText = "名称↑";
			}
			else {
				if( keys[0] == "4" ) {
					path.InnerText = "名称↓";
				}
				snew[0] = "5";
			}
			path.HRef = GetOrderID(snew);

			if( keys[0] == "7") {
				snew[0] = "6";
				width.InnerText = "尺寸↑";
			}
			else {
				if( keys[0] == "6" ) {
					width.InnerText = "尺寸↓";
				}
				snew[0] = "7";
			}
			width.HRef = GetOrderID(snew);

		}

		protected string GetID(object o) {
			SFile s = new SFile(((DataRowView)o).Row);
			return s.FileID.ToString();
		}
		private string GetOrderID(string[] re) {
			return "../ImagesManage.aspx?page=" + CurrentPage.ToString() + "&key=" + string.Join("_",re);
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
			createDiv.Click += new EventHandler(createDiv_Click);
			refresh.Click += new EventHandler(refresh_Click);
			DLImageList.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(DLImageList_ItemDataBound);
		}
		#endregion

		#region
		private void DLImageList_ItemDataBound(object sender, RepeaterItemEventArgs e) {
			if( e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem ) {
				SFile s = new SFile(((DataRowView)e.Item.DataItem).Row);
				// Rows without a file name render nothing.
				if( s.FileName == "" ) {
					e.Item.Controls.Clear();
				}
				else {
					sb.Append("list" + s.FileID + "/");

					Literal l = (Literal)e.Item.FindControl("name");
					if( l != null ) {
						string tipName = s.BaseFileName.ToString();
						l.Text = "<span title=\"" + tipName + "\">" + Utils.GetShortString(tipName,10) + "</span>";
					}

					l = (Literal)e.Item.FindControl("size");
					if( l != null ) {
						string temp = SFile.GetFileSizeForString(s.FileSize);
						l.Text = temp;
					}

					HtmlAnchor ha = (HtmlAnchor)e.Item.FindControl("imgSrc");
					if( l != null ) {
						ha.HRef = SFile.GetUrlPath(s.FilePath.ToString(),s.FileName.ToString());
						ha.Attributes["oncontextmenu"] = "imageMouseUp(this);";
						ha.Attributes["ondrag"] = "event.returnValue = false;";
						ha.Attributes["info"] = s.FileID.ToString();
						ha.Attributes["abPath"] = (s.FilePath.ToString() + s.FileName.ToString());
					}


					HtmlImage hm = (HtmlImage)e.Item.FindControl("img");
					if( l != null ) {
						Size si = new Size(Convert.ToInt32(s.Width),Convert.ToInt32(s.Height));

						l = (Literal)e.Item.FindControl("width");
						l.Text = si.Width.ToString();
						l = (Literal)e.Item.FindControl("height");
						l.Text = si.Height.ToString();

						string temp = "尺寸: " + si.Width + " X " + si.Height + "\n大小: " + SFile.GetFileSizeForString(s.FileSize) + "\n类型: " + s.FileType + " 图像";

						ha.Title = temp;
						Size so = getSize(s.Width,s.Height);
						// Non-square images get their own size through getSize; square ones use
						// the shared nSize.
						if( s.Width != s.Height ) {
							hm.Width = so.Width;
							hm.Height = so.Height;
						}
						else {
							hm.Width = nSize.Width;
							hm.Height = nSize.Height;
						}
						hm.Src = SFile.GetUrlPathForSmall(s.FilePath.ToString(),s.SmallFileName.ToString());
					}
					l = (Literal)e.Item.FindControl("joinDate");
					if( l != null ) {
						l.Text = Convert.ToDateTime(s.JoinDate).ToShortDateString();
					}

					ha = (HtmlAnchor)e.Item.FindControl("del");
					if( ha != null ) {
						ha.Attributes["style"] = "cursor:hand;";
						ha.Attributes["onclick"] = "return deleteOne(" + s.FileID + ")";
						ha.Attributes["onmousedown"] = "window.startSelect=false;window.selectCheckBox = false;";
					}
				}
			}
		}

		#endregion
		#region
		private void createDiv_Click(object sender, EventArgs e) {

			// The folder is made under the current folder. "1" (already exists) and "2" (no
			// permission) each raise an alert, and any other result is silent.
			string str = SFile.CreateDirForImage(keys[1] + dirName.Text);
			switch( str ) {
				case "1":Response.Write("<script>var exist = true;alert('目录已经存在!')</script>");break;
				case "2":Response.Write("<script>var exist = true;alert('没有权限建立目录，请与主机提供商联系!')</script>");break;
				default:break;
			}
			// Rebinding is needed because Page_Load skips InitData on postbacks.
			InitData();
		}
		private void refresh_Click(object sender, EventArgs e) {
			sf = new SFile();
			string strPath = keys[1];
			// One trailing slash is removed only from paths longer than two characters, e.g. "ab/"
			// becomes "ab" but "a/" is kept.
			if( strPath.Length > 2 ) {
				if( strPath[strPath.Length - 1] == '/' || strPath[strPath.Length - 1] == '\\' ) {
					strPath = strPath.Substring(0,strPath.Length - 1);
				}
			}
			sf.AddFiles( strPath );
			InitData();
		}
		#endregion
	}
}
