/*
 * Manages uploaded files under the site's UploadFile folder and keeps the files on disk in step
 * with their database records. A browser upload goes through the static AddFile overloads. The
 * extension is checked, the name is filtered, optionally given a timestamp name and made unique on
 * disk, and the stream is saved. The instance AddFile then watermarks the image, writes a
 * thumbnail into a "small" subfolder and inserts the record, and deletes the saved file if that
 * fails. AddFiles does the same for files already on disk that have no record, while ReturnFiles,
 * the folder helpers and ListClass1 read records back for paging and for drawing a folder tree.
 * Static state shared across requests includes the rename counter and the IsAddingFile flag, and
 * thumbnail settings are read from configuration on each access.
 */
using System;
using System.Drawing;
using System.Data;
using System.Web;
using System.Diagnostics;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Collections;
using TalleLor.Components;
using TalleLor.Components.DBProvider;
using TalleLor.Components.Configs;
using TalleLor.Components.Business.Configs;
using TalleLor.Components.Utility;


namespace TalleLor.Components.Business
{
	/// <summary>
	/// SFile 的摘要说明
	/// </summary>
	public class SFile : DbBaseClass
	{
		//文件上传命名规则
		private static int maxFileNameLength = 45;//长度
		/// <summary>
		/// Name of the thumbnail subfolder beside each folder's images. The disk scan skips folders
		/// with this name, DeleteDir treats such a folder as removable, and every thumbnail path
		/// and URL builder inserts it.
		/// </summary>
		public static string SmallImageDirectory = "small";//小图在small目录下
		/// <summary>
		/// Record fields filled from database columns by InitData. fPath is a folder relative to
		/// the upload root that ends in "/" (for example "pics/"), and fName is the name the file
		/// has on disk.
		/// </summary>
		private int fID=0;
		private int fSize=0;
		private string fPath="";
		private string fType="";
		/// <summary>
		/// Name before any timestamp rename. CheckNewFiles matches scanned files against both this
		/// and fName, so a renamed file is not imported a second time.
		/// </summary>
		private string baseFileName="";
		private string backup="";
		private string fName="";
		/// <summary>
		/// Pixel size. GetNewFile fills it only for files with an ImageType extension that load as
		/// images; otherwise it stays 0.
		/// </summary>
		private int width;
		private int height;
		/// <summary>
		/// Thumbnail size in bytes and thumbnail name, both set by InitSmallFileInfo after the
		/// thumbnail has been written.
		/// </summary>
		private int smSize;
		private string smName="";
		private DateTime fJoinDate=DateTime.Now;
		/// <summary>
		/// Extensions picked up by the disk scan in GetFileList. This list includes swf and lacks
		/// jpeg and jpe, so it differs both from ImageType, which decides whether dimensions are
		/// read and thumbnails made, and from AcceptedFileTypes, which accepts browser uploads.
		/// </summary>
		private static string[] AllowType={"jpg","bmp","png","gif","swf"};
		private static string[] ImageType={"jpg","jpeg","jpe","bmp","png","gif"};

		/// <summary>
		/// Raised for the duration of AddFiles. It is public and static, so every request in the
		/// process sees the same value.
		/// </summary>
		public static bool IsAddingFile = false;//是否在添加文件、优先级控制、防止因为在此函数执行的时间中停止，但很少情况

		/// <summary>
		/// Counter appended to timestamp names by GetReNamedFileName. It wraps, so it only takes
		/// the values 0 to 500, which keeps names made within the same second apart.
		/// </summary>
		private static int UploadFileIndex=0;
		/// <summary>
		/// IsValidFileType compares the upload's extension with these entries while ignoring case,
		/// so "PHOTO.JPG" is accepted.
		/// </summary>
		private static string[] AcceptedFileTypes=new string[]{"jpg","jpeg","jpe","gif","png"};

		/// <summary>
		/// Created per instance. The constructors and Update use this field, while the other
		/// methods go through the inherited Provider property.
		/// </summary>
		private IDataProvider provider=Utils.DbProvider();

		/// <summary>
		/// 文件类：文件的上传、删除等操作
		/// </summary>
		public SFile()
		{
		}


		#region Public 公共函数

		/// <summary>
		/// 添加文件
		/// </summary>
		/// <param name="hpf"></param>
		public static void AddFile(HttpPostedFile hpf)
		{
			// Discards both the success result and the folder count.
			AddFile(hpf,"");
		}

		/// <summary>
		/// 添加
		/// </summary>
		/// <param name="hpf"></param>
		/// <param name="path"></param>
		public static bool AddFile(HttpPostedFile hpf,string path)
		{
			int temp;
			return AddFile(hpf,path,false,out temp);
		}

		/// <summary>
		/// 添加文件
		/// </summary>
		/// <param name="hpf"></param>
		/// <param name="path"></param>
		/// <param name="isCheck">当处理的文件数超过50时err=0防止本批次文件处理完之前停止</param>
		public static bool AddFile(HttpPostedFile hpf,string path,bool isCheck,out int currentFolderImageCount)
		{
			// Uses a WaterMarkConfig made by its parameterless constructor; its settings decide
			// whether and how a watermark is drawn.
			return AddFile(hpf,path,isCheck,new WaterMarkConfig(),out currentFolderImageCount);
		}

		public static bool AddFile(HttpPostedFile hpf,string path,bool isCheck,WaterMarkConfig wmc)
		{
			int temp;
			return AddFile(hpf,path,isCheck,wmc,out temp);
		}

		/// <summary>
		/// 重命名文件名称
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		private static string GetReNamedFileName(int type,string name)
		{
			// Only type 1 builds a stem; any other type returns just the extension.
			string newName="";

			if(type==1) //时间戳+索引
			{
				DateTime now=DateTime.Now;
				// Year, month, day, hour, minute and second are joined as unpadded numbers, then
				// the counter is added; for example hour 9 and minute 5 contribute "95". The
				// post-increment uses the current value, then the counter resets to 0 once it
				// passes 500.
				newName=now.Year.ToString()+now.Month.ToString()+now.Day.ToString()+now.Hour.ToString()+now.Minute.ToString()+now.Second.ToString()+(UploadFileIndex++).ToString();
				if(UploadFileIndex>500)UploadFileIndex=0;
			}
			// The extension comes from the last dot of the old name, so "long name.png" keeps
			// ".png"; a name without a dot gets ".jpg".
			int i=name.LastIndexOf(".");
			if(i!=-1)
			{
				newName+=name.Substring(i);
			}
			else
			{
				newName+=".jpg";
			}
			return newName;
			
		}

		/// <summary>
		/// 上传文件
		/// </summary>
		/// <param name="hpf"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public static bool AddFile(HttpPostedFile hpf,string path,bool isCheck,WaterMarkConfig wmc,out int currentFolderImageCount)
		{
			bool isSuccess=false;
			string fileName=hpf.FileName;
			SFile sf=new SFile();
			// Counted before any validation, so the out value is set even when the upload is
			// rejected. ReturnFiles with page size 99999999 and page 1 returns every record in
			// that folder.
			currentFolderImageCount = ReturnFiles("",path,99999999,1).Length;
			// An extension outside AcceptedFileTypes skips all work, and the method returns false.
			if(IsValidFileType(fileName))
			{
				// The client name is cut to its last path segment and passed through
				// Utils.GetFilterSql. A result that starts with a dot gets a fixed prefix so the
				// name keeps a stem.
				string currentFn=Utils.GetFilterSql(GetFileNameFromPath(fileName));
				if(currentFn.IndexOf(".")==0)currentFn="cyvoriaFile"+currentFn;
				// Names over maxFileNameLength (45) get a timestamp name before oldFn is taken, so
				// the stored base name also stays within the limit.
				if(currentFn.Length>maxFileNameLength)
				{
					currentFn=GetReNamedFileName(1,currentFn);
				}

				// oldFn becomes the record's BaseFileName. It keeps the filtered name even when
				// the configuration forces a timestamp name below.
				string oldFn=currentFn;
				//文件重命名
				if(Config.Current.BasicInfo[BasicConfigNames.UploadFileRename].ToString()=="1" || currentFn.Length>maxFileNameLength)
				{
					// Runs when the UploadFileRename setting is the string "1".
					currentFn=GetReNamedFileName(1,currentFn);
				}

				//判断文件名，并相应更名，覆盖文件
				currentFn=CheckHaveFileForDisk(UploadFilePath+path,currentFn);

			
				// The final name is checked so that the combined path, after ".." segments are
				// resolved, stays inside the upload root. A path that leaves the root skips
				// saving, and the method returns false.
				if(currentFn!="" && IsInUploadFolder(UploadFilePath+path+currentFn))
				{
					// Only the upload root itself is created here, because its path ends with a
					// separator. A subfolder in path must already exist, or SaveFile fails and
					// false is returned.
					CreateDirectoryByPathAndFileName(UploadFilePath);
					if(SaveFile(hpf,UploadFilePath+path+currentFn))
					{
						// The record is built from the saved file, reading its size and, for
						// images, its dimensions.
						sf=sf.GetNewFile(path+currentFn,oldFn);
						// The same object is passed as sf and used as this, so the thumbnail
						// fields set during the call land on the record that is inserted.
						isSuccess=sf.AddFile(sf,isCheck,wmc);
						// A failed watermark or insert removes the saved upload, so no file is
						// left on disk without a record.
						if(!isSuccess)
						{
							//上传失败需要删除实际文件
							DeleteFile(UploadFilePath+path+currentFn);
						}
					}
					else
					{
						isSuccess=false;
					}
				
				}

			}

			return isSuccess;
		}

		/// <summary>
		/// 把文件(流)保存到硬盘
		/// </summary>
		/// <param name="phf"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public static bool SaveFile(HttpPostedFile phf,string path)
		{
			bool flg;
			// Any exception from SaveAs is logged through AppendLog, as the base message followed
			// by the outer message, and turned into false.
			try
			{
				phf.SaveAs(path);
				flg=true;
			}
			catch(Exception exc)
			{
				AppendLog(exc.GetBaseException().Message+exc.Message);
				flg=false;
			}			 
			return flg;
		}

		

		//检查硬盘上是否存在已经存在的文件，重名命，并返回最终需要上传的文件
		private static string CheckHaveFileForDisk(string fullDir,string fileName)
		{
			// Returns fileName unchanged when fullDir+fileName is not on disk. Otherwise it
			// inserts or increments a number before the extension and recurses until the name is
			// free. For example, if "a.jpg" is taken it tries "a.1.jpg"; if that is taken too, the
			// stem "a.1" splits into "a" and "1", giving "a.2.jpg".
			string reFileName=fileName;
			string path=fullDir+fileName;
			//检查文件是否存在
			if(ExistsFile(path))
			{
				string ex,name;
				//查找后缀名
				int i=fileName.LastIndexOf(".");
				if(i!=-1)
				{
					ex=fileName.Substring(i);
					string fname=fileName.Substring(0,i);
					//查找后边的.index
					i=fname.LastIndexOf(".");
					if(i!=-1)
					{
						name=fname.Substring(0,i);
						fname=fname.Substring(i+1);
						// The text after the inner dot goes through Utils.IsNumericForTry with "0"
						// as the fallback argument and is then incremented.
						i=Convert.ToInt32(Utils.IsNumericForTry(fname,"0"));
						i++;
						reFileName=name+"."+i+ex;
					}
					else
					{
						reFileName=fname+".1"+ex;
					}
				}
				else
				{
					// A name with no dot at all gets ".1.jpg", so "photo" becomes "photo.1.jpg".
					reFileName=fileName+".1.jpg";
				}

				//递归：判断新的文件名是否已经存在
				reFileName=CheckHaveFileForDisk(fullDir,reFileName);
			}
			return reFileName;
		}

		/// <summary>
		/// 添加文件
		/// </summary>
		/// <returns></returns>
		public bool AddFile()
		{
			// isCheck is passed unchanged to Provider.AddFile, which decides what it does.
			return this.AddFile(this,true);
		}

		/// <summary>
		/// 添加文件
		/// </summary>
		/// <param name="isCheck"></param>
		/// <returns></returns>
		public bool AddFile(bool isCheck)
		{
			return this.AddFile(this,isCheck);
		}

		/// <summary>
		/// 添加文件
		/// </summary>
		/// <returns></returns>
		public bool AddFile(SFile sf,bool isCheck)
		{
			return AddFile(sf,isCheck,new WaterMarkConfig());
		}

		public bool AddFile(SFile sf,bool isCheck,WaterMarkConfig wmc)
		{
			return AddFile(sf,isCheck,true,wmc);
		}

		/// <summary>
		/// 添加文件数据
		/// </summary>
		/// <param name="sf"></param>
		/// <param name="isCheck"></param>
		/// <param name="isFile"></param>
		/// <param name="wmc"></param>
		/// <returns></returns>
		public bool AddFile(SFile sf,bool isCheck,bool isFile,WaterMarkConfig wmc)
		{
			// With isFile true, the image is watermarked in place, a thumbnail is written, the
			// small-file fields are filled, and only then is the record inserted. With isFile
			// false, used for folder records, only the insert runs.
			bool isSuccess;
			if(isFile)
			{
				//根据文件的类型是否压缩，压缩小图文件、记录路径、大小等信息
				//加水印
				bool wImage=this.GetWaterImage(sf.FullPhysicalPath,wmc);
				// GetWaterImage returns false only when an exception occurs, so a missing file or
				// a disabled watermark still goes on to the thumbnail and the insert.
				if(wImage)
				{
					// The thumbnail is built from sf's path, while InitSmallFileInfo reads this
					// object's FileName. The two agree because every caller shown passes the
					// instance itself as sf.
					this.GetThumbnailImage(sf.FullPhysicalPath);
					
					this.InitSmallFileInfo();

					//添加到文件中
					isSuccess=this.Provider.AddFile(sf,isCheck);
				}
				else
				{
					isSuccess=false;
					// When an HTTP context is present, a script alert naming the file is written
					// into the response and closes the window; the method still returns false.
					if(Utils.Current!=null)
					{
						Utils.Current.Response.Write("<script>alert('图片格式不正确("+sf.FilePath+"/"+sf.FileName+")!');window.close();</script>");
					}
				}
			}
			else
			{
				isSuccess=this.Provider.AddFile(sf,isCheck);
			}
			return isSuccess;
		}

		public bool AddFile(SFile sf,bool isCheck,bool isFile)
		{
			return AddFile(sf,isCheck,isFile,new WaterMarkConfig());
		}

		/// <summary>
		/// 检查文件类型是否允许
		/// </summary>
		/// <param name="FileName"></param>
		/// <returns></returns>
		private static bool IsValidFileType(string FileName)
		{
			// Takes the text after the last dot. With no dot, LastIndexOf gives -1, so the whole
			// name is compared. Case is ignored.
			string types=FileName.Substring(
				FileName.LastIndexOf(".")+1,FileName.Length-FileName.LastIndexOf(".")-1);
			for(int i=0;i<AcceptedFileTypes.Length;i++)
			{
				if(String.Compare(types,AcceptedFileTypes[i],true)==0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 从路径中获得文件名
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string GetFileNameFromPath(string path)
		{
			// Forward slashes are normalised first, so both "C:\docs\a.jpg" and "docs/a.jpg" yield
			// "a.jpg". With no separator, Substring(0) keeps the whole string. When the only
			// separator is the first character, the string is returned as is.
			path=path.Replace("/","\\");
			int i=path.LastIndexOf("\\");
			if(i!=0)
			{
				path=path.Substring(i+1);
			}
			return path;
		}
		


		#endregion		



		#region Construct 构造函数

		/// <summary>
		/// 实例化
		/// </summary>
		/// <param name="id"></param>
		public SFile(int id)
		{
			// Loads the record by id through the per-instance provider. A null row makes InitData
			// set haveError rather than throw.
			dataRow=provider.GetFileForRow(id); 
			InitData(dataRow);
		}

		/// <summary>
		/// 实例化
		/// </summary>
		/// <param name="dr"></param>
		public SFile(DataRow dr)
		{
			dataRow=dr;
			InitData(dataRow);
		}

		/// <summary>
		/// 实例化
		/// </summary>
		/// <param name="filePath"></param>
		public SFile(string filePath)
		{
			// Looks the record up by its path string. DeleteDir uses this form with a folder path
			// to find a folder record.
			dataRow=provider.GetFileForRow(filePath);
			InitData(dataRow);
		}

		/// <summary>
		/// 实例化
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="fileName"></param>
		public SFile(string filePath,string fileName)
		{
			dataRow=provider.GetFileForRow(filePath,fileName);
			InitData(dataRow);
		}

		/// <summary>
		/// 初始化数据
		/// </summary>
		/// <param name="dr"></param>
		public void InitData(DataRow dr)
		{
			// A null row only sets the inherited haveError flag and leaves every field at its
			// default. Otherwise each listed column must be present, and Convert throws on a
			// DBNull numeric or date value.
			if(dr!=null)
			{
				fID=Convert.ToInt32(dr["fID"]);
				fSize=Convert.ToInt32(dr["fSize"]);
				fPath=dr["fPath"].ToString();
				fType=dr["fType"].ToString();
				this.Backup=dr["Backup"].ToString();
				baseFileName=dr["baseFileName"].ToString();
				fJoinDate=Convert.ToDateTime(dr["fJoinDate"]);
				width=Convert.ToInt32(dr["width"]);
				height=Convert.ToInt32(dr["height"]);

				fName=dr["fName"].ToString();
				smSize=Convert.ToInt32(dr["smSize"]);
				smName=dr["smName"].ToString();
			}
			else
			{
				haveError=true;
			}
		}


		#endregion

		#region Image Operation 设置图片

		/// <summary>
		/// 按水印配置为图片加水印
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public bool GetWaterImage(string path)
		{
			return GetWaterImage(path,new WaterMarkConfig());
		}

		public bool GetWaterImage(string path,WaterMarkConfig wmc)
		{
			return GetWaterImage(path,
				wmc.IsOpenWaterMark,
				wmc.WaterType,
				wmc.WaterTransparence,
				wmc.WaterImage,
				wmc.WaterString,
				wmc.WaterColor,
				wmc.WaterFont,
				wmc.WaterSize,
				wmc.ImagePositionAnign,
				wmc.ImagePositionVAnign,
				wmc.StringPositionAnign,
				wmc.StringPositionVAnign);
		}

		/// <summary>
		/// 得到已经生成水印的Image
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public bool GetWaterImage(string path,bool WaterMark,WaterType WaterType , int WaterTransparence , 
			string WaterImage , string WaterString , System.Drawing.Color WaterColor , 
			string WaterFont , int WaterSize , Align ImagePositionAnign , VAlign ImagePositionVAnign ,
			Align StringPositionAnign , VAlign StringPositionVAnign)
		{
			// Starts as true and becomes false only if loading, drawing or saving throws. A
			// missing source file, a disabled watermark or a missing watermark image all report
			// success.
			bool isSuccess=true;
			try
			{
					if(File.Exists(path))
					{
						if(WaterMark)
						{
							// The watermark image path is resolved against the site root, slashes
							// become backslashes, and doubled backslashes are collapsed, so the
							// joint between root and relative path is a single separator.
							string waterImagePath=Utils.SiteRootAndPath+WaterImage;
							waterImagePath=waterImagePath.Replace("/","\\").Replace("\\\\","\\");
							CYVORIAImage img=new CYVORIAImage();
							System.Drawing.Image ss=System.Drawing.Image.FromFile(path);
							if(WaterType==WaterType.Image)
							{
								if(File.Exists(waterImagePath))
								{
									System.Drawing.Image ws=System.Drawing.Image.FromFile(waterImagePath);
									img.DrawingImage(ss , ws ,WaterTransparence,ImagePositionAnign,ImagePositionVAnign,20,20);
									// The watermarked image is saved over the original file at
									// path.
									img.Save(path,ref ss);
									ws.Dispose();
								}
								ss.Dispose();
							}
							else
							{
								// Any WaterType other than Image draws the configured text in the
								// given font, size and colour onto the image, and the result is
								// then saved over the original.
								img.DrawingString(ss,WaterString,WaterTransparence,new Font(WaterFont
									,WaterSize) ,
									new SolidBrush( WaterColor ) ,null ,
									StringPositionAnign ,
									StringPositionVAnign ,30); 
								img.Save(path,ref ss);
								ss.Dispose();
							}
						}
					}
			}
			catch
			{
				isSuccess=false;
			}
			return isSuccess;
		}
		/// <summary>
		/// 得到已经生成水印的Image
		/// </summary>
		/// <param name="w"></param>
		/// <returns></returns>
		public bool ExecWater(Water w)
		{
			bool flg=false;
			if(w.IsWaterMark)
			{
				if(w.WaterType)
				{
				}
				else
				{
				}
			}
			return flg;
		}





		/// <summary>
		/// 添加相应目录下的全部文件,如果文件已经存在则不添加
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public SFile[] AddFiles(string path)
		{
			// Raises the shared flag for the whole scan; it is cleared after the loop finishes.
			IsAddingFile=true;
			SFile[] sf;
			// Paths come back relative to the upload root with backslashes. They skip every
			// "small" folder and include only AllowType extensions.
			string[] fileLst=GetFileList(path);
			// Every ancestor folder of the scanned files, not only empty ones, is registered as a
			// folder record with isFile false, so no image work runs for them.
			string[] dirs=GetEmptyDir(fileLst);

			SFile sNew;
			for(int i=0;i<dirs.Length;i++)
			{
				sNew=new SFile();
				sNew.FilePath=dirs[i];
				sNew.AddFile(sNew,true,false);
			}

			// Only files with no matching database record remain.
			sf=CheckNewFiles(fileLst);
			foreach(SFile f in sf)
			{
				// A name that the filter changes is moved to a free filtered name on disk, by
				// copying and then deleting, before the record is created, so the record never
				// points at the old name.
				string fName=GetFileNameForFilterSql(f.FileName);

				if(fName!=f.FileName)
				{
					fName=CheckHaveFileForDisk(f.FullPhysicalPathNoFileName,fName);

					string newPath=UploadFilePath+f.FilePath+"/"+fName;
					// Backslashes become "/" and doubled slashes collapse before the copy.
					newPath=newPath.Replace("\\","/").Replace("//","/");
					File.Copy(f.FullPhysicalPath,newPath);
					DeleteFile(f.FullPhysicalPath);
					f.FileName=fName;
					f.BaseFileName=fName;
				}

				// The literal 45 here equals maxFileNameLength. fName is either the filtered name
				// or, when unchanged, the current FileName; it becomes the base name while the
				// disk file gets a timestamp name.
				if(Config.Current.BasicInfo[BasicConfigNames.UploadFileRename].ToString()=="1" || f.BaseFileName.Length>45)
				{
					string nName=GetReNamedFileName(1,fName);
					string newPath=UploadFilePath+f.FilePath+"/"+nName;
					newPath=newPath.Replace("\\","/").Replace("//","/");
					File.Copy(f.FullPhysicalPath,newPath);
					DeleteFile(f.FullPhysicalPath);
					f.FileName=nName;
					f.BaseFileName=fName;
					// A base name still longer than the limit is replaced by the generated name.
					if(f.BaseFileName.Length>maxFileNameLength)f.BaseFileName=f.FileName;
				}

				// isCheck false; this runs the watermark, the thumbnail and the insert.
				f.AddFile(false);
			}
			IsAddingFile=false;
			return sf;
		}

		public static string GetFileNameForFilterSql(string fileName)
		{
			//处理文件名信息
			string fName=Utils.GetFilterSql(fileName);
			// The prefix is added only when filtering changed the name. A name that already starts
			// with a dot and passes the filter unchanged keeps that dot.
			if(fName!=fileName)
			{
				if(fName.IndexOf(".")==0)
				{
					fName="cyvoriaFile"+fName;
				}
			}
			return fName;
		}

		/// <summary>
		/// 取得空目录
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		private string[] GetEmptyDir(string[] filePath)
		{
			// A Hashtable removes duplicates across files, so a folder shared by many files is
			// registered once. Its key order is unspecified, so the result does not follow the
			// scan order. Each entry gets "/" separators and a trailing "/", so "a\b" becomes
			// "a/b/".
			Hashtable ht=new Hashtable();
			for(int i=0;i<filePath.Length;i++)
			{
				string[] dir=GetEmptyDir(filePath[i]);
				for(int j=0;j<dir.Length;j++)
				{
					ht[dir[j]]=dir[j];
				}
			}
			string[] p=new string[ht.Keys.Count];
			int index=0;
			foreach(string s in ht.Keys)
			{
				p[index]=ht[s].ToString().Replace("\\","/")+"/";
				index++;
			}
			
			return p;
		}

		private string[] GetEmptyDir(string fPath1)
		{
			// Builds every ancestor prefix of a relative file path: "a\b\c.jpg" gives ["a",
			// "a\b"]. A path with no backslash gives an empty array.
			int i=fPath1.LastIndexOf('\\');
			string[] path=new string[0];
			if(i!=-1)
			{
				path=fPath1.Substring(0,i).Split('\\');
				string currentFolder=path[0];
				for(int j=1;j<path.Length;j++)
				{
					currentFolder+='\\'+path[j];
					path[j]=currentFolder;
				}
			}
			return path;
		}

		/// <summary>
		/// 添加相应目录下的全部文件,如果文件已经存在则不添加
		/// </summary>
		/// <returns></returns>
		public SFile[] AddFiles()
		{
			return AddFiles("");
		}

		/// <summary>
		/// 从GetDir文件获得需要添加的文件列表
		/// </summary>
		/// <param name="fls"></param>
		/// <returns></returns>
		private SFile[] CheckNewFiles(string[] fls)
		{
			//从数据库加载文件
			SFile[] sfOld=GetFileListForCl(999999999,1);			

			//过滤掉相同的文件
			//并返回新加的文件
			int size=fls.Length;
			// Each scanned path is lowercased and given "/" separators in the caller's own array.
			// It is then compared, ignoring case, with each record's folder plus disk name and
			// folder plus base name. A match nulls the entry and decrements size, so the result
			// array has no gaps.
			for(int i=0;i<fls.Length;i++)
			{
				fls[i]=fls[i].Replace("\\","/").ToLower();
				foreach(SFile s in sfOld)
				{	
					if(String.Compare(s.AbsolutePathAndName,fls[i],true)==0 || 
						String.Compare(s.AbsolutePathAndBaseFileName,fls[i],true)==0)
					{
						//过滤
						fls[i]=null;
						size--;
						break;
					}
				}				
			}


			SFile[] sfs=new SFile[size];
			int index=0;
			foreach(string f in fls)
			{
				if(f!=null)
				{
					// GetNewFile(path) sets the base name equal to the disk name.
					sfs[index]=GetNewFile(f);
					index++;
				}
			}

			return sfs;
		}

		/// <summary>
		/// 得到一个新的文件
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public SFile GetNewFile(string path)
		{
			return GetNewFile(path,null);
		}

		/// <summary>
		/// 得到一个新的文件，并指定baseFileName
		/// </summary>
		/// <param name="path"></param>
		/// <param name="_baseFileName"></param>
		/// <returns></returns>
		public SFile GetNewFile(string path,string _baseFileName)
		{
			// path is relative to the upload root, for example "pics/a.jpg".
			System.IO.FileInfo fileInfo=new System.IO.FileInfo(UploadFilePath+path);
			SFile sf=new SFile();
			sf.Backup="";
			sf.FileSize=(int)fileInfo.Length;
			// Removing the file name from path leaves the folder, so "pics/a.jpg" yields "pics/".
			sf.FilePath=path.Replace(fileInfo.Name,"");
			sf.FileName=fileInfo.Name;
			if(_baseFileName==null)
				sf.BaseFileName=fileInfo.Name;
			else
				sf.BaseFileName=_baseFileName;

			// The extension without its dot, for example "jpg". JoinDate is the time of this call,
			// not the file's own timestamp.
			sf.FileType=fileInfo.Extension.Replace(".","");
			sf.JoinDate=System.DateTime.Now;

			//当是图文件
			if(CheckImageType(fileInfo.FullName))
			{
				// Dimensions are read only when the file loads; a load failure leaves them at 0.
				// The loaded image is disposed right after reading.
				System.Drawing.Image img=GetImageFromPath(fileInfo.FullName);
				if(img!=null)
				{
					sf.Width=img.Width;
					sf.Height=img.Height;
					img.Dispose();
				}
			}

			return sf;
		}

		/// <summary>
		/// 初始化小文件的信息
		/// </summary>
		private void InitSmallFileInfo()
		{
			// Derives the thumbnail name from FileName, so "a.jpg" becomes "as.jpg". The size is
			// set only if that thumbnail exists; otherwise the previous value stays.
			this.SmallFileName=this.GetThumbnailImageName();
			string path=this.FullPhysicalPathForSmallImage;
			System.IO.FileInfo fileInfo=GetFileInfo(path);
			if(fileInfo.Exists)
				this.SmallFileSize=(int)fileInfo.Length;
		}

		/// <summary>
		/// 从路径得到系统图片
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private System.Drawing.Image GetImageFromPath(string path)
		{
			// Returns null instead of throwing for any file that Image.FromFile cannot load.
			// Callers dispose the result.
			System.Drawing.Image img=null;
			try
			{
				img=System.Drawing.Image.FromFile(path);
			}
			catch
			{
			}
			return img;
		}

		#endregion 常规操作


		#region Delete 删除

		
		/// <summary>
		/// 删除文件
		/// </summary>
		/// <returns>删除是否成功</returns>
		public bool Delete()
		{
			return Delete(this);
		}

		public bool Delete(SFile sf)
		{
			// Deletes the thumbnail, then the original, then the record. DeleteFile counts absent
			// files as success, and its result is ignored here, so the record is removed even if a
			// file could not be deleted.
			DeleteFile(sf.FullPhysicalPathForSmallImage);
			DeleteFile(sf.FullPhysicalPath);
			return Delete(sf.FileID);
		}
		/// <summary>
		/// 删除文件
		/// </summary>
		/// <param name="fileID"></param>
		/// <returns>删除是否成功</returns>
		public bool Delete(int fileID)
		{
			return Provider.FileDelete(fileID);
		}


		#endregion Delete 删除

		#region Exist 是否存在此文件

		/// <summary>
		/// 判断文件是否存在
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public bool Exists(string filePath,string fileName)
		{
			// Checks for the database record, not for the file on disk.
			return Provider.ExistFile(filePath,fileName);
		}

		/// <summary>
		/// 判断文件是否存在
		/// </summary>
		/// <returns></returns>
		public bool Exists()
		{
			return Exists(this);
		}

		public bool Exists(SFile sf)
		{
			return Exists(sf.FilePath,sf.FileName);
		}
		#endregion Exist 文件是否存在


		#region GET 基本操作 - 得到文件列表


		/// <summary>
		/// 得到upLoadFile/文件列表
		/// </summary>
		/// <returns></returns>
		public string[] GetFileList()
		{
			return GetFileList("");
		}

		/// <summary>
		/// 得到upLoadFile文件列表
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public string[] GetFileList(string path)
		{
			// Adds a trailing separator and collapses doubled backslashes, so both "" and "pics"
			// give a well-formed folder. UploadFilePath is stripped from the results.
			string currentImagesDirPhysicalPath=(UploadFilePath + path+ "\\").Replace("\\\\", "\\");
			return GetGetDirectoryFilesListStringForRelative(currentImagesDirPhysicalPath,UploadFilePath,new string[]{SmallImageDirectory},AllowType);
		}

		/// <summary>
		/// 得到文件的列表
		/// </summary>
		/// <param name="pageSize"></param>
		/// <param name="currentPage"></param>
		/// <returns></returns>
		public PageDataSource GetFileListForDB(int pageSize,int currentPage)
		{
			return GetFileListForDB("1",pageSize,currentPage);
		}

		/// <summary>
		/// 得到文件列表
		/// </summary>
		/// <param name="orderBy">0:按上传时间升序，1：按上传时间降序（默认），2：按文件大小升序，3：按文件大小降序，4：按文件名升序，5：按文件名降序，6：按图片大小升序，7：按图片大小降序</param>
		/// <param name="pageSize"></param>
		/// <param name="currentPage"></param>
		/// <returns></returns>
		public PageDataSource GetFileListForDB(string orderBy,int pageSize,int currentPage)
		{			
			//文件分类
			//0:按上传时间升序，1：按上传时间降序（默认），2：按文件大小升序，3：按文件大小降序，4：按文件名升序，5：按文件名降序，6：按图片大小升序，7：按图片大小降序

			return GetFileListForDB(orderBy,null,true,pageSize,currentPage);
		}

		/// <summary>
		/// 得到相对于ImagesUrlPath的路径
		/// </summary>
		/// <param name="orderBy"></param>
		/// <param name="folder"></param>
		/// <param name="pageSize"></param>
		/// <param name="currentPage"></param>
		/// <returns></returns>
		public PageDataSource GetFileListForDB(string orderBy,string folder,int pageSize,int currentPage)
		{
			return GetFileListForDB(orderBy,folder,false,pageSize,currentPage);
		}

		public PageDataSource GetFileListForDB(string orderBy,string folder,bool isSplitNull,int pageSize,int currentPage)
		{

			//文件分类
			//0:按上传时间升序，1：按上传时间降序（默认），2：按文件大小升序，3：按文件大小降序，4：按文件名升序，5：按文件名降序，6：按图片大小升序，7：按图片大小降序
			switch(orderBy)
			{
				// Each code maps to a fixed ORDER BY fragment. Any other value, null included,
				// falls to the default, so only these eight fragments reach the provider. Codes 6
				// and 7 sort by width plus height.
				case "0":
					orderBy=" FID ";
					break;
				case "1":
					orderBy=" FID Desc";
					break;
				case "2":
					orderBy=" FSize ";
					break;
				case "3":
					orderBy=" FSize Desc";
					break;
				case "4":
					orderBy=" FPath + fName";
					break;
				case "5":
					orderBy=" FPath + fName Desc";
					break;
				case "6":
					orderBy=" Width + Height";
					break;
				case "7":
					orderBy=" Width + Height Desc";
					break;
				default:
					orderBy=" FID Desc";
					break;
			}

			// The list-all overloads pass a null folder with isSplitNull true;
			// Provider.GetFileList decides how both are applied.
			return Provider.GetFileList(orderBy,folder,isSplitNull,pageSize,currentPage);

		}




		/// <summary>
		/// 得到文件列表(特用于存储过程)
		/// </summary>
		/// <param name="pageSize"></param>
		/// <param name="currentPage"></param>
		/// <returns></returns>
		public SFile[] GetFileListForCl(int pageSize,int currentPage)
		{
			// Uses order code "1", highest id first. The table is kept in the inherited dataTable
			// field, and each row becomes an SFile.
			PageDataSource pDataSource=GetFileListForDB(pageSize,currentPage);
			SFile[] sf=new SFile[0];
			this.dataTable=pDataSource.DataSource;
			if(dataTable!=null)
			{
				sf=new SFile[dataTable.Rows.Count];
				int i=0;
				foreach(DataRow dr in dataTable.Rows)
				{
					sf[i]=new SFile(dr);
					i++;
				}
			}
			return sf;
		}

		/// <summary>
		/// 加载目录
		/// </summary>
		/// <returns></returns>
		public string[] GetFolders()
		{
			// The first column of each directory row becomes one entry; a null table yields an
			// empty array.
			dataTable=Provider.GetImgDirectorys();
			//目录数
			string[] folders=new string[0];
			if(dataTable!=null)
			{
				folders=new string[dataTable.Rows.Count];
				for(int i=0;i<folders.Length;i++)
				{
					folders[i]=dataTable.Rows[i][0].ToString();
				}
			}
			return folders;
		}

		#endregion GET 基本操作

		#region Update 更新

		public bool Update()
		{
			// Writes this object's fields through the per-instance provider.
			return provider.FileUpdate(this);
		}

		#endregion

		#region GetThumbnailImage 缩略图

		/// <summary>
		/// 得到缩略图
		/// </summary>
		/// <param name="img"></param>
		/// <param name="imgWidth"></param>
		/// <param name="heigth"></param>
		/// <returns></returns>
		public void GetThumbnailImage(System.Drawing.Image img,int imgWidth,int heigth,string savePath)
		{
			// The resized image replaces the caller's reference only locally. That copy is saved
			// and disposed here, while the caller keeps and disposes the original.
			img=ResizeImage(img,imgWidth,heigth);
			CYVORIAImage jimg=new CYVORIAImage();
			jimg.Save(savePath,ref img);
			img.Dispose();
		}

		/// <summary>
		/// 生成缩略图
		/// </summary>
		/// <param name="sourcePath">原始文件地址</param>
		/// <param name="imgWidth"></param>
		/// <param name="heigth"></param>
		/// <param name="savePath"></param>
		public void GetThumbnailImage(string sourcePath,int imgWidth,int heigth,string savePath)
		{
			// Non-image extensions and files that fail to load are skipped without error.
			if(CheckImageType(sourcePath))
			{
				System.Drawing.Image img=GetImageFromPath(sourcePath);
				if(img!=null)
				{
					GetThumbnailImage(img,imgWidth,heigth,savePath);
					img.Dispose();
				}
			}
		}

		/// <summary>
		/// 得到缩略图
		/// </summary>
		/// <param name="img"></param>
		/// <param name="savePath"></param>
		public void GetThumbnailImage(System.Drawing.Image img,string savePath)
		{
			// ConfigWidth and ConfigHeight are each clamped to 50–500, with 100 as the fallback.
			GetThumbnailImage(img,ConfigWidth,ConfigHeight,savePath);
		}

		/// <summary>
		/// 得到缩略图
		/// </summary>
		/// <param name="sourcePath">原始文件地址</param>
		/// <param name="savePath"></param>
		public void GetThumbnailImage(string sourcePath,string savePath)
		{
			GetThumbnailImage(sourcePath,ConfigWidth,ConfigHeight,savePath);
		}

		/// <summary>
		/// 得到缩略图
		/// </summary>
		/// <param name="sourcePath"></param>
		public void GetThumbnailImage(string sourcePath)
		{
			// Writes into the small subfolder beside the source file.
			GetThumbnailImage(sourcePath,GetThumbnailImagePath(sourcePath));
		}

		public string GetThumbnailImagePath(string sourcePath)
		{
			//文件所在路径
			sourcePath=sourcePath.Replace("/","\\");
			//文件名称
			int i=sourcePath.LastIndexOf(".");
			int j=sourcePath.LastIndexOf("\\");
			// Inserts the small folder and an "s" before the extension:
			// "C:\site\UploadFile\pics\b.jpg" becomes "C:\site\UploadFile\pics\small\bs.jpg".
			string s=
				sourcePath.Substring(0,j)+
				"\\"+SmallImageDirectory+
				sourcePath.Substring(j,i-j)+"s"+
				sourcePath.Substring(i);
			return s;

		}

		/// <summary>
		/// 得到缩略图片名称
		/// </summary>
		/// <returns></returns>
		public string GetThumbnailImageName()
		{
			return GetThumbnailImageName(this.FileName);
		}


		/// <summary>
		/// 从url路径返回小文件路径
		/// </summary>
		/// <param name="sourcePath"></param>
		/// <returns></returns>
		public static string GetSmallImageNameForUrl(string sourcePath)
		{
			//文件所在路径
			sourcePath=sourcePath.Replace("\\","/");
			//文件名称
			int i=sourcePath.LastIndexOf(".");
			int j=sourcePath.LastIndexOf("/");

			string s=null;
			
			// "pics/b.jpg" gives "pics/small/bs.jpg". A bare "b.jpg" takes the branch below and
			// gives "/small/bs.jpg". A path without a dot returns null.
			if(j!=-1 && i!=-1)
			{
                  s=sourcePath.Substring(0,j)+
				   "/"+SmallImageDirectory+
				   sourcePath.Substring(j,i-j)+"s"+
				   sourcePath.Substring(i);
			}
			else 
			{
				if(i!=-1)
				{
                    s="/"+SmallImageDirectory+
					"/"+sourcePath.Substring(0,i)+"s"+
					sourcePath.Substring(i);
				}
			}
			return s;
		}

		/// <summary>
		/// 得到缩略图片名称
		/// </summary>
		/// <returns></returns>
		public static string GetThumbnailImageName(string fileName)
		{
			int i=fileName.LastIndexOf(".");
			string s="";
			// "b.jpg" gives "bs.jpg"; a name without a dot gives "".
			if(i!=-1)
				s=fileName.Substring(0,i)+"s"+fileName.Substring(i);
			return s;
		}

		#endregion

		#region 图片缩放相关
	
		#region 等比例缩放图片

		/// <summary>
		/// 等比例缩小图片
		/// </summary>
		/// <param name="img"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		public static System.Drawing.Image ResizeImage(System.Drawing.Image img,int width,int height)
		{
			//根据高宽的比得到，等比的高宽
			float pEW=(float)img.Width/(float)width>(float)img.Height/(float)height? (float)img.Width/(float)width:(float)img.Height/(float)height;
			// pEW is the larger of the two scale ratios, so the result fits inside width by
			// height. For example, 800x600 into 100x100 gives ratios 8 and 6, so pEW is 8.
			float ew=img.Width/pEW;
			float eh=img.Height/pEW;
			
			//配置设置 
			Bitmap bitmap=null;
			Graphics g=null;

			//从bitmap中创建graphics
			if(ConfigIsfillPhoto)
			{
				// With fill on, a canvas of exactly width by height is painted in the fill colour,
				// so the scaled image can be centred on it.
				bitmap=new Bitmap(width, height);
				g=System.Drawing.Graphics.FromImage(bitmap);
				g.FillRectangle(new SolidBrush(ConfigFillPhotoColor), 0, 0, width, height);
				g.Dispose();
			}

			//取源图片中像素点，以在bmp图片中显示，以下变量分别为源图中的高度，宽度与背景bmp图的高度宽度
			img=img.GetThumbnailImage((int)(img.Width/pEW)+1, (int)(img.Height/pEW)+1, null, new System.IntPtr()); 

			//取得画笔
			CYVORIAImage jimg=new CYVORIAImage();
			// With fill on, the scaled image is drawn centred onto the filled canvas. Without it,
			// the scaled image is returned at its own size; for the case above that is 101x76,
			// because each side is truncated and then increased by one.
			if(ConfigIsfillPhoto)img=jimg.DrawingImage(bitmap ,img ,10 , Align.Center,VAlign.Center , 0f);
            
			return img; 
		}

		/// <summary>
		/// 将图片的宽度,高度,最大值转化成按比例的等大小
		/// </summary>
		/// <param name="s"></param>
		/// <param name="max"></param>
		/// <returns></returns>
		public static System.Drawing.Size GetSizeForMax(System.Drawing.Size s,int max)
		{
			// Scales so the longer side equals max, truncating the results: 800x600 with max 200
			// gives per 4 and 200x150.
			float per=s.Width>s.Height?(float)s.Width:(float)s.Height;
			per/=max;
			s.Height=(int)(s.Height/per);
			s.Width=(int)(s.Width/per);
			return s;
		}

		/// <summary>
		/// 将图片的宽度,高度,变成按宽度高度的等比例
		/// </summary>
		/// <param name="s"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		public static System.Drawing.Size GetSizeForMax(System.Drawing.Size s,int width,int height)
		{
			// Uses the smaller ratio, so the result covers the box rather than fitting inside it:
			// 800x600 with 200x200 gives ratios 4 and 3, per 3, and 266x200.
			float per=(float)s.Width/(float)width<(float)s.Height/height?(float)s.Width/width:(float)s.Height/height;
			s.Width=(int)(s.Width/per);
			s.Height=(int)(s.Height/per);
			return s;
		}

		/// <summary>
		/// 将图片的宽度,高度,级转化成按比例的等大小
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="max"></param>
		/// <returns></returns>
		public static System.Drawing.Size GetSizeForMax(int width,int height,int max)
		{
			return GetSizeForMax(new Size(width,height),max);
		}

		#endregion

		#endregion

		#region File Size	文件大小操作，得到，设置等


		/// <summary>
		/// 取得图片的size
		/// </summary>
		/// <returns></returns>
		public static double GetImagesFileSize()
		{
			SFile sf=new SFile();
			// The total comes from the data provider, not from the disk.
			return sf.Provider.GetFilesSize();
		}

		/// <summary>
		/// 取得数据的文件大小
		/// </summary>
		/// <returns></returns>
		public static double GetDataFileSize()
		{
			// The data folder directly under the site root.
			return GetDirectorySize(Utils.SiteRootFolder+"data");
		}



		/// <summary>
		/// 取得具体目录的Size
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static double GetDirectorySize(string path)
		{
			// Recurses through all subfolders with no exclusions and no type filter, summing the
			// lengths of files that still exist; a missing folder gives 0.
			ArrayList file=GetDirectoryFilesList(path,new string[]{},null);
			double i=0;
			FileInfo fInfo;
			foreach(string s in file)
			{
				fInfo=new FileInfo(s);
				if(fInfo.Exists)
					i+=fInfo.Length;
			}
			return i;
		}

		/// <summary>
		/// 取得所有文件的大小
		/// </summary>
		/// <returns></returns>
		public static double GetAllFileSize()
		{
			return GetDirectorySize(Utils.SiteRootFolder);
		}

		/// <summary>
		/// 更新文件大小
		/// </summary>
		public static void UpdateFileSize(bool isUpdateData,bool isUser)
		{
			// Both flags pass straight through to CheckFileSize.UpdateFileSize.
			CheckFileSize cFile=new CheckFileSize(true);

			cFile.UpdateFileSize(isUpdateData,isUser);
		}

		/// <summary>
		/// 更新文件大小
		/// </summary>
		public static void UpdateFileSize(bool isUser)
		{
			UpdateFileSize(true,isUser);
		}

		/// <summary>
		/// 更新文件大小
		/// </summary>
		public static void UpdateFileSize()
		{
			UpdateFileSize(true,false);
		}


		#endregion

		#region Images 文件返回处理

		/// <summary>
		/// 从数据中读出文件
		/// </summary>
		/// <param name="order"></param>
		/// <param name="currentImagesFolder"></param>
		/// <param name="pageSize"></param>
		/// <param name="currentPage"></param>
		/// <returns></returns>
		public static SFile[] ReturnFiles(string order, string currentImagesFolder,int pageSize,int currentPage)
		{		
			// Lowercases the folder, removes the upload folder name and turns backslashes into
			// "/". "UploadFile/" therefore becomes "/", which the next line treats as the root "".
			currentImagesFolder=currentImagesFolder.ToLower().Replace(UploadFilePathForAbsolute.ToLower(), "").Replace("\\","/");
			SFile sf=new SFile();
			if(currentImagesFolder=="/")currentImagesFolder="";
			PageDataSource pds=sf.GetFileListForDB(order,currentImagesFolder,pageSize,currentPage);
			DataTable dt=pds.DataSource;

			if(dt!=null)
			{
				// A null table gives an empty array, never null.
				SFile[] sfs=new SFile[dt.Rows.Count];
				int i=0;
				foreach(DataRow dr in dt.Rows)
				{
					sfs[i]=new SFile(dr);
					i++;
				}
				return sfs;
			}
			else
			{
				return new SFile[0];
			}
		}

		public static PageDataSource ReturnFilesByPaged(string order, string currentImagesFolder,int pageSize,int currentPage)
		{		
			// Same folder normalisation as ReturnFiles, but the provider's PageDataSource is
			// returned unchanged.
			currentImagesFolder=currentImagesFolder.ToLower().Replace(UploadFilePathForAbsolute.ToLower(), "").Replace("\\","/");
			SFile sf=new SFile();
			if(currentImagesFolder=="/")currentImagesFolder="";
			return sf.GetFileListForDB(order,currentImagesFolder,pageSize,currentPage);
		}

		/// <summary>
		/// 得到数据库中的目录
		/// </summary>
		/// <param name="currentImagesFolder"></param>
		/// <returns></returns>
		public static string[] ReturnDirectoriesArray(string currentImagesFolder) 
		{
			// Callers always get an array, empty when no child folders match.
			string[] dir=GetCurrentFolderNewFolder(currentImagesFolder);
			if(dir.Length != 0)
			{
				return dir;
			}
			return new string[0];
		}
		


		/// <summary>
		/// 与ReturnDirectories相近，并返回路径
		/// </summary>
		/// <param name="currentImagesFolder"></param>
		/// <returns></returns>
		private static string[] GetCurrentFolderNewFolder(string currentImagesFolder)
		{
			SFile sf=new SFile();
			string[] dirType=sf.GetFolders();
			string[] rs;
			ArrayList resultDir=new ArrayList();		
		
			currentImagesFolder = currentImagesFolder.ToLower().Replace(UploadFilePathForAbsolute.ToLower(), "").Replace("\\", "/");
			if(currentImagesFolder=="/")currentImagesFolder="";

			for(int i = 0; i < dirType.Length; i ++) 
			{
				// Records are lowercased before comparison, so the results are lowercase.
				dirType[i]=dirType[i].ToLower();
				string resultstr=dirType[i];
			
				if(currentImagesFolder!="")
				{
					// Strips the current folder from the record path. Replace removes every
					// occurrence, so when the removed length differs from one copy and something
					// was removed, the prefix is cut by position instead. With current "a/", the
					// record "a/a/" gives "" by Replace but "a/" by Substring.
					string s=dirType[i].Replace(currentImagesFolder,"");
					if(s.Length!=(dirType[i].Length-currentImagesFolder.Length) && (s.Length!=dirType[i].Length))
					{
						int n=currentImagesFolder.Length;
						if(dirType[i].Length>=n)
							s=dirType[i].Substring(n);
					}
					// A remainder is kept only when it has at most one "/", is non-empty, and its
					// record is longer than and starts with the current folder, which makes it a
					// direct child. With current "pics/", "pics/cats/" yields "cats/", while
					// "pics/cats/big/" is dropped.
					resultstr=s;
				}

				//找解析路径后的所有文件夹
				if(resultstr.IndexOf('/') == resultstr.LastIndexOf('/') && resultstr != "" && dirType[i].Length>currentImagesFolder.Length && dirType[i].Substring(0,currentImagesFolder.Length).ToLower()==currentImagesFolder.ToLower())
				{			
					//取得文件深度与在文件在目录中的深度，不相等则添加
					bool addFlag=false;
					// For a non-root folder, the child's "/" count must also differ from the
					// current folder's; at the root every match is added.
					if(currentImagesFolder!="")
					{
						if(!(GetCountFromString(dirType[i],'/')==GetCountFromString(currentImagesFolder,'/')))
						{
							addFlag=true;
						}
					}else
					{
						addFlag=true;
					}

					if(addFlag)
					{
						resultDir.Add(resultstr);
					}					
				}
			}

            rs=new string[resultDir.Count];
            for(int i=0;i<rs.Length;i++) 
			{
				rs[i]=resultDir[i].ToString();
			}

			return rs;
		}

		/// <summary>
		/// 取得一个字符串中分隔符的位数
		/// </summary>
		/// <param name="str"></param>
		/// <param name="sp"></param>
		/// <returns></returns>
		private static int GetCountFromString(string str,char sp)
		{
			int i=0;
			foreach(char c in str)
			{
				if(c==sp)i++;
			}
			return i;
		}

		/// <summary>
		/// 删除目录
		/// </summary>
		/// <param name="absolutePath">绝对路径</param>
		/// <returns></returns>
		public static string DeleteDir(string absolutePath)
		{
			// Return codes: "0" means removed, or only the record removed when the folder is
			// already gone from disk; "1" means the folder has subfolders; "2" means the path is
			// outside the upload root or the folder holds files.
			string strRtn;

			string currentImagesFolder=UploadFilePathForAbsolute.ToLower()+"/";

			// absolutePath is relative to the upload folder.
			string pDir=Utils.SiteRootAndPath + currentImagesFolder+ absolutePath;
			if(!IsInUploadFolder(pDir))
			{
				return "2";
			}
			DirectoryInfo direct=new DirectoryInfo(pDir);
			//不存在删除数据库对应的值
			if(direct.Exists)
			{
				//没有内容
				if(direct.GetFiles().Length==0)
				{	
					DirectoryInfo[] dl=direct.GetDirectories();
					bool isDelete=false;
					if(dl.Length==0)isDelete=true;
					// A folder whose only subfolder is the thumbnail folder still counts as empty,
					// and Delete(true) removes that subfolder along with it.
					if(dl.Length==1 && dl[0].Name.ToLower()==SmallImageDirectory.ToLower())isDelete=true;

					if(isDelete)
					{				
						direct.Delete(true);
						// The record is looked up by the relative path and removed through
						// instance Delete, which also tries to delete files at the paths taken
						// from that record.
						SFile sf=new SFile(absolutePath);
						sf.Delete();
						strRtn="0";
					}
					else
					{
						strRtn="1";	//此文件夹内存在文件夹
					}
				}
				//有内容
				else
				{
					strRtn="2"; //文件夹不为空
				}
			}
			else
			{
				//删除库中的信息
				SFile sf=new SFile(absolutePath);
				sf.Delete();				
				// A folder missing on disk still has its record removed and reports "0".
				strRtn="0"; 
			}
			return strRtn;
		}

		/// <summary>
		/// 判断并创建目录
		/// </summary>
		/// <param name="cu">images目录后边的目录</param>
		/// <returns></returns>
		public static string CreateDirForImage(string cu)
		{

			string r;
			// cu is relative to the upload folder; forward slashes become backslashes before the
			// containment check.
			string pDir = Utils.SiteRootAndPath+ UploadFilePathForAbsolute.ToLower() +"/" + cu.Replace('/', '\\');
			if(!IsInUploadFolder(pDir))
			{
				return "2";
			}
			//如果文件已存在
			if(System.IO.Directory.Exists(pDir))
			{
					// "1" means the folder is already on disk; no record is added in that case.
					r="1";
			}
			else 
			{
				SFile sf=new SFile();
				if(CreateDirectory(pDir))
				{
					//操作数据库,添加到文件目录数据库中
					sf.FilePath=cu.ToLower().Replace("\\","/").Replace(UploadFilePathForAbsolute.ToLower()+"/","")+"/";
					// The record's FilePath is lowercase with "/" separators, any "uploadfile/"
					// prefix removed and a trailing "/" added, so "Pics\Cats" becomes
					// "pics/cats/". It is inserted straight through the provider, so no image work
					// runs.
					sf.Provider.AddFile(sf,true);
                    r="0";
				}
				else
				{
					// "2" when CreateDirectory reports failure.
					r="2";
				}
			}

			return r;
		}

		/// <summary>
		/// 获得所有的目录，从数据库中操作
		/// </summary>
		/// <returns></returns>
		public static Dir[] GetAllImgDirectorys()
		{
			SFile sf=new SFile();
			DataTable dt=sf.Provider.GetImgDirectorys();
			Dir[] dList=new Dir[0];
			if(dt!=null)
			{
				dList=new Dir[dt.Rows.Count];
				for(int i=0;i<dList.Length;i++)
				{
					// The first column of each row is prefixed with the upload folder name and "/"
					// before it is wrapped in a Dir.
					dList[i]=new Dir(UploadFilePathForAbsolute+"/"+dt.Rows[i][0].ToString());
				}
			}
			return dList;
		}

		/// <summary>
		/// 得到目间列表
		/// </summary>
		/// <param name="dirs"></param>
		/// <returns></returns>
		public static DropDownList GetDirDropDownList(DropDownList dirs)
		{
			// Appends to the given list and returns the same instance. With no folder records, a
			// single item for the upload root is added.
			Dir[] d=GetDir();
			if(d.Length!=0)
				for(int i=0;i<d.Length;i++)
				{
					ListItem l=new ListItem(d[i].PathString,d[i].GetPath());
					dirs.Items.Add(l);
				}
			else
			{
				string p=UploadFilePathForAbsolute+"/";
				ListItem l=new ListItem(p,p);
				dirs.Items.Add(l);
			}

			return dirs;
		}

		/// <summary>
		/// 得到指定的子目录
		/// </summary>
		/// <param name="dtl"></param>
		/// <param name="dr"></param>
		/// <returns></returns>
		private static string[][] GetChild(string[][] dtl,string[] dr)
		{
			// Only its Length is used, as the bound for the loop over dtl.
			string[] chs=new string[dtl.Length];
			string s=string.Join("/",dr);
			ArrayList sl=new ArrayList();
			for(int i=0;i<chs.Length;i++)
			{
				// Keeps entries exactly one segment deeper whose joined path starts, ignoring
				// case, with the parent's joined path. The parent ["UploadFile","pics"] keeps
				// ["UploadFile","pics","cats"] but not ["UploadFile","pics","cats","big"].
				if(dtl[i].Length-1==dr.Length)
				{
					string cs=string.Join("/",dtl[i]);
					if(cs.Length>s.Length)
					{
						if(string.Compare(cs.Substring(0,s.Length),s,true)==0)
						{
							sl.Add(cs);
						}
					}
				}
			}

			// The children keep dtl's order, which IsLastDir relies on to find the last sibling.
			string[][] cch=new string[sl.Count][];
			for(int i=0;i<sl.Count;i++)
			{
				cch[i]=sl[i].ToString().Split('/');
			}
			return cch;
		}

		/// <summary>
		/// 得到字符为树状目录 
		/// </summary>
		/// <returns></returns>
		public static Dir[] GetDir()
		{
			Dir[] d=GetAllImgDirectorys();
			string[][] ds=new string[d.Length][];
			for(int i=0;i<ds.Length;i++)
			{
				// A trailing "/" is trimmed from each Dir.Path before splitting, so
				// "UploadFile/pics/" becomes ["UploadFile","pics"]; the Dir objects are changed in
				// the process.
				if(d[i].Path.Length>1)
				{
					if(d[i].Path[d[i].Path.Length-1]=='/')
					{
						d[i].Path=d[i].Path.Substring(0,d[i].Path.Length-1);
					}
				}

				ds[i]=d[i].Path.Split('/');
			}

			Dir[] dirs=new Dir[ds.Length];

			for(int i=0;i<ds.Length;i++)
			{
				// ListClass1 returns one glyph per path segment. The first glyph, belonging to the
				// top segment, is dropped, and the folder's last segment plus "/" follows the
				// remaining glyphs.
				string s=ListClass1(ds,ds[i]);
				s=s.Substring(1);
				dirs[i]=new Dir(ds[i],s+ds[i][ds[i].Length-1]+"/");
			}
			return dirs;
		}

		/// <summary>
		/// 是否是当级最后一个
		/// </summary>
		/// <param name="dtl"></param>
		/// <param name="dr"></param>
		/// <returns></returns>
		private static bool IsLastDir(string[][] dtl,string[] dr)
		{
			string[] parent=GetParent(dr);
			string[][] child=GetChild(dtl,parent);
			// True when the parent has at most one child, or when dr equals the last child in dtl
			// order by a case-sensitive comparison.
			bool flg=true;
			if(child.Length>1)
			{
				if(string.Compare(string.Join("/",child[child.Length-1]),string.Join("/",dr),false)!=0)
				{
					flg=false;
				}
			}
			return flg;
		}

		/// <summary>
		/// 得到父目录
		/// </summary>
		/// <param name="dir"></param>
		/// <returns></returns>
		private static string[] GetParent(string[] dir)
		{
			// Drops the last segment; a single-segment or empty path gives an empty parent.
			string[] parent=new string[0];
			if(dir.Length>1)
			{
				parent=new string[dir.Length-1];
				for(int i=0;i<parent.Length;i++)
				{
					parent[i]=dir[i];
				}				
			}
			return parent;
		}
		

		/// <summary>
		/// listClass级
		/// </summary>
		/// <param name="dtl"></param>
		/// <param name="dr"></param>
		/// <returns></returns>
		public static string ListClass1(string[][] dtl,string[] dr)
		{
			return ListClass1(dtl,dr,false);
		}

		public static string ListClass1(string[][] dtl,string[] dr,bool isCenter)
		{

			// Builds the tree prefix from the deepest segment upward. The folder's own glyph is
			// "├" when it is not the last sibling and "└" when it is. Each ancestor, handled by
			// the recursive call with isCenter true, adds "│" when siblings follow it and a
			// full-width space when none do.
			string str="";
			string topDir="";

            if(dr.Length>1)
			{
				topDir=dr[dr.Length-2];
			}

			bool isLast=IsLastDir(dtl,dr);
			int chLength=GetChild(dtl,dr).Length;
			string[] parent=GetParent(dr);

			if(chLength>0)
			{
				if(isLast)
				{
					if(topDir!="")
					{
						str="└"+str;
					}
					else
					{
						str="　"+str;
					}
				}
				else
				{
					str="├"+str;
				}
			}
			else
			{
				if(isLast)
				{
					str="└"+str;
				}
				else
				{
					str="├";
				}
			}

			if(isCenter)
			{
				if(chLength>0)
				{
					if(isLast)
					{
						str="　";
					}
					else
					{
						str="│";
					}
				}
				else
				{
					str="└";
				}
			}

			// The top segment, which has no topDir, ends the recursion; a top segment without
			// children becomes a full-width space whatever was chosen above.
			if(topDir=="")
			{
				if(chLength>0)
				{
				}
				else
				{
					str="　";
				}
			}
			else
			{
				// For deeper paths the parent's glyphs are prepended, so a path of n segments
				// yields n characters.
				str = ListClass1(dtl,parent,true)+str;
			}

			return str;
		}
		#endregion


		#region FileOperation 文件操作

		/// <summary>
		/// 判断路径是否位于上传目录内
		/// </summary>
		/// <param name="fullPath"></param>
		/// <returns></returns>
		private static bool IsInUploadFolder(string fullPath)
		{
			try
			{
				// Both paths are resolved with GetFullPath, so ".." segments are applied before
				// comparing, and trailing separators are trimmed. With root "C:\site\UploadFile",
				// "C:\site\UploadFile\pics\a.jpg" passes, while "C:\site\UploadFile\..\other.txt"
				// and "C:\site\UploadFileX\a" fail, the latter because the next character after
				// the root is not "\". Case is ignored, and any exception gives false.
				string root=Path.GetFullPath(UploadFilePath).TrimEnd('\\','/');
				string target=Path.GetFullPath(fullPath).TrimEnd('\\','/');
				if(String.Compare(target,root,true)==0)return true;
				return target.Length>root.Length && String.Compare(target.Substring(0,root.Length+1),root+"\\",true)==0;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 创建文件操作类
		/// </summary>
		/// <param name="fullPath"></param>
		/// <returns></returns>
		public static FileInfo GetFileInfo(string fullPath)
		{
			return new FileInfo(fullPath);
		}

		/// <summary>
		/// 当目录不存在创建目录
		/// </summary>
		/// <param name="path"></param>
		public static bool CreateDirectory(string path)
		{
			// Returns true when the folder already exists or was created. A creation error gives
			// false, or is rethrown when Utils.IsDebug is set.
			bool isCreate = true;
			if (!Directory.Exists(path))			
			{
				try
				{
					System.IO.Directory.CreateDirectory(path);
					isCreate = true;
				}
				catch
				{
					if(Utils.IsDebug)throw;
					isCreate = false;
				}
			}
			return isCreate;
		}

		/// <summary>
		/// 复制文件
		/// </summary>
		/// <param name="sourcePath"></param>
		/// <param name="targetPath"></param>
		public static string CopyFile(string sourcePath,string targetPath)
		{
			// Creates the target's folder first and overwrites an existing target. Returns null on
			// success or the base exception's text on failure.
			string err=null;

			CreateDirectoryByPathAndFileName(targetPath);

			try
			{
				System.IO.File.Copy(sourcePath,targetPath,true);
			}
			catch(System.Exception exc)
			{
				err=exc.GetBaseException().ToString();
			}
			return err;
		}


		/// <summary>
		/// 通过文件的路径创建目录
		/// </summary>
		/// <param name="path"></param>
		public static void CreateDirectoryByPathAndFileName(string path)
		{
			// Everything before the last separator is created, so "C:\a\b.txt" creates "C:\a",
			// while a path ending in a separator creates the path itself.
			path=path.Replace("/","\\");
			int i=path.LastIndexOf("\\");
			if(i!=-1)
			{
				CreateDirectory(path.Substring(0,i));
			}
		}



		/// <summary>
		/// 移动文件
		/// </summary>
		/// <param name="sourcePath"></param>
		/// <param name="targetPath"></param>
		public static string MoveFile(string sourcePath,string targetPath)
		{
			// Returns null on success or the exception message on failure; File.Move does not
			// overwrite an existing target.
			string err=null;
			try
			{
				System.IO.File.Move(sourcePath,targetPath);
			}
			catch(System.Exception exc)
			{
				err=exc.Message;
			}
			return err;
		}

		/// <summary>
		/// 判断文件是否存在
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static bool ExistsFile(string path)
		{
			return System.IO.File.Exists(path);
		}

		/// <summary>
		/// 判断目录是否存在
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static bool ExistsDirectory(string path)
		{
			return System.IO.Directory.Exists(path);
		}

		/// <summary>
		/// 删除文件
		/// </summary>
		/// <param name="path"></param>
		public static bool DeleteFile(string path)
		{
			// Absent files count as success; a failed delete is logged and returns false.
			bool flag=true;
			if(ExistsFile(path))
			{
				try
				{
					System.IO.File.Delete(path);
				}
				catch(System.Exception exc)
				{
					flag=false;
					AppendLog(exc.GetBaseException().ToString());
				}
			}
			return flag;
		}

		/// <summary>
		/// 把文件添加到文件末尾
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="content"></param>
		public static void AppendFileContent(string filePath,string content)
		{
			AppendFileContent(filePath,content,true);
		}

		/// <summary>
		/// 把文本添加到文件末尾
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="content"></param>
		/// <param name="append"></param>
		public static void AppendFileContent(string filePath,string content,bool append)
		{
			// With append false, the old file is removed first, ignoring errors, and the writer
			// then opens in append mode, so the content replaces or extends the file.
			if(!append)
			{
				if(System.IO.File.Exists(filePath))
				{
					try
					{
						System.IO.File.Delete(filePath);
					}
					catch
					{}
				}
			}
			StreamWriter sw=new StreamWriter(filePath,true,Utils.CurrentEncoding);
			sw.Write(content);
			sw.Close();
		}

		/// <summary>
		/// 获得数据文件的内容
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string GetFileContent(string path)
		{
			// Returns null when the file does not exist, otherwise the whole text in
			// Utils.CurrentEncoding.
			string r=null;
			if(ExistsFile(path))
			{
				StreamReader sr=new StreamReader(path,Utils.CurrentEncoding);
				r=sr.ReadToEnd();
				sr.Close();
			}
			return r;
		}

		/// <summary>
		/// 获得一个目录下的所有文件
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string[] GetFilesForDirectory(string path)
		{	
			// Lists top-level files only. Returns null rather than an empty array when the folder
			// is missing or the listing fails.
			if(ExistsDirectory(path))
			{
				try
				{
					return Directory.GetFiles(path);
				}
				catch
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}

		/// <summary>       
		/// 取得文件目录文件列表
		/// </summary>
		/// <param name="path"></param>
		/// <param name="removes"></param>
		/// <param name="fileType"></param>
		/// <returns></returns>   
		public static ArrayList GetDirectoryFilesList(string path,string[] removes,string[] fileType)
		{
            ArrayList result=new ArrayList();

			string[] filesF=GetFilesForDirectory(path);
			if(filesF==null)
			{
				return new ArrayList();
			}

			foreach(string s in filesF)
			{
				if(CheckFileType(s,fileType))result.Add(s);
			}

			// removes and fileType are lowercased by joining on ":" and splitting again; an empty
			// removes list becomes a single empty string.
			string rStr=string.Join(":",removes).ToLower();
			if(fileType!=null)
			{
				string fStr=string.Join(":",fileType).ToLower();
				fileType=fStr.Split(':');
			}

			removes=rStr.Split(':');


			string[] dir=System.IO.Directory.GetDirectories(path);
			foreach(string s in dir)
			{
				bool flag=true;
				string d="";
				// Subfolders are matched by their last name segment, lowercased, so removes
				// ["small"] skips every "small" folder at any depth together with its contents.
				int n=s.LastIndexOf("\\");
				if(n!=-1) d=s.Substring(n+1).ToLower();
				
				for(int i=0;i<removes.Length;i++)
				{
					if(removes[i]==d)
					{
						flag=false;
						break;
					}
				}
				if(flag)
				{					
					ArrayList DirectoryList=GetDirectoryFilesList(s,removes,fileType);
					foreach(object f in DirectoryList)
					{
						flag=CheckFileType(f.ToString(),fileType);
						if(flag)result.Add(f);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// 检查一个文件的类型
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="types"></param>
		/// <returns></returns>
		private static bool CheckFileType(string filePath,string[] types)
		{
			bool flag=false;
			string f=filePath;
			// The extension is the text after the last dot, lowercased; without a dot the whole
			// path is compared. A null types list accepts every file.
			int i=f.LastIndexOf(".");
			if(i!=-1)f=f.Substring(i+1).ToLower();

			if(types==null)
			{
				flag=true;
			}
			else 			
			{
				for(int j=0;j<types.Length;j++)
				{
					if(types[j]==f)
					{
						flag=true;
						break;
					}
				}
			}
			return flag;
		}

		/// <summary>
		/// 验证文件是否为图文件
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public static bool CheckImageType(string filePath)
		{
			// Uses ImageType, which includes jpeg and jpe but not swf.
			return CheckFileType(filePath,ImageType);
		}

		/// <summary>
		/// 得到目录下文件列表
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static ArrayList GetDirectoryFilesList(string path)
		{
			return GetDirectoryFilesList(path,new string[]{},null);
		}

		

		/// <summary>
		/// 获得目录下文件列表
		/// </summary>
		/// <param name="path"></param>
		/// <param name="removes"></param>
		/// <param name="fileType"></param>
		/// <returns></returns>
		public static string[] GetDirectoryFilesListString(string path ,string[] removes , string[] fileType)
		{
			ArrayList al=GetDirectoryFilesList(path,removes,fileType);
			string[] s=new string[al.Count];
			int i=0;
			foreach(object o in al)
			{
				s[i]=o.ToString();
				i++;
			}
			return s;
		}

		/// <summary>
		/// 得到目录文件列表
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string[] GetDirectoryFilesListString(string path)
		{
			return GetDirectoryFilesListString(path,new string[]{},null);
		}

		/// <summary>
		/// 取得相对路径
		/// </summary>
		/// <param name="path"></param>
		/// <param name="absoPath"></param>
		/// <param name="removes"></param>
		/// <param name="fileType"></param>
		/// <returns></returns>
		public static string[] GetGetDirectoryFilesListStringForRelative(string path ,string absoPath ,string[] removes,string[] fileType)
		{
			string[] ss=GetDirectoryFilesListString(path,removes,fileType);
			for(int i=0;i<ss.Length;i++)
			{
				// Removes absoPath wherever it occurs, case-sensitively. With absoPath
				// "C:\s\UploadFile\", "C:\s\UploadFile\pics\a.jpg" becomes "pics\a.jpg".
				ss[i]=ss[i].Replace(absoPath,"");
			}
			return ss;
		}

		/// <summary>
		/// 得到相对路径
		/// </summary>
		/// <param name="path"></param>
		/// <param name="absoPath"></param>
		/// <returns></returns>
		public static string[] GetGetDirectoryFilesListStringForRelative(string path ,string absoPath)
		{
			return GetGetDirectoryFilesListStringForRelative(path,absoPath,new string[]{},null);
		}

		/// <summary>
		/// 得到相对路径(当前路径为站点根目录)
		/// </summary>
		public static string[] GetGetDirectoryFilesListStringForRelative(string path)
		{
			return GetGetDirectoryFilesListStringForRelative(path,Utils.SiteRootFolder);
		}		

		#endregion 文件操作

		#region Version 版本相关

		/// <summary>
		/// 取得Web程序集的版本信息
		/// </summary>
		/// <returns></returns>
		public static string GetCurrentVersion()
		{
			FileVersionInfo file=GetCurrentFileInfo();
			return file.FileVersion;
		}

		/// <summary>
		/// 取得文件信息
		/// </summary>
		/// <returns></returns>
		public static FileVersionInfo GetCurrentFileInfo()
		{
			// Reads the file version of TalleLor.Web.dll in the site's bin folder.
			FileVersionInfo file=FileVersionInfo.GetVersionInfo(Utils.SiteRootFolder+"bin/TalleLor.Web.dll");
			return file;
		}

		#endregion Version 版本相关

		#region Log Append 错误信息记录


		/// <summary>
		/// 记录出错日志
		/// </summary>
		/// <param name="re"></param>
		/// <param name="name"></param>
		/// <param name="isCheckDebug"></param>
		public static void AppendLog(object re,string name,bool isCheckDebug)
		{

			// With isCheckDebug set, nothing is written unless debug mode is on and an HTTP
			// context exists. A non-null name becomes a "name," prefix.
			if(isCheckDebug && (!Utils.IsDebug || Utils.Current==null))return;
			name=name==null?"":name+",";
			string path=Utils.SiteRootAndPath+"run.log";
			
			if(System.IO.File.Exists(path))
			{
				try
				{
					FileInfo f=new FileInfo(path);
					// run.log is deleted once it exceeds 500000 bytes, so the next write starts a
					// new file. An error during this check skips the entry.
					if(f.Length>500000)
					{
						System.IO.File.Delete(path);
					}
				}
				catch
				{
					return;
				}
			}
			AppendLog(path,name+re.ToString());
		}
		/// <summary>
		/// 记录出错日志
		/// </summary>
		/// <param name="re"></param>
		public static void AppendLog(object re)
		{
			AppendLog(re,null,false);
		}

		/// <summary>
		/// 记录出错日志
		/// </summary>
		/// <param name="re"></param>
		/// <param name="isCheckDebug"></param>
		public static void AppendLog(object re,bool isCheckDebug)
		{
			AppendLog(re,null,isCheckDebug);
		}

		/// <summary>
		/// 记录出错日志
		/// </summary>
		/// <param name="path"></param>
		/// <param name="re"></param>
		public static void AppendLog(string path,string re)
		{
			// Each entry is the current time, " : ", the text and a CRLF, appended in
			// Utils.CurrentEncoding.
			AppendFileContent(path,(System.DateTime.Now.ToString()+" : "+re+"\r\n"));
		}
		#endregion

		/// <summary>
		/// 检测当前文件数量，如果超过50返回true防止批处理的时候被停止
		/// </summary>
		/// <param name="count"></param>
		/// <returns></returns>
		public static bool CheckOneFolderImages(int count)
		{
			bool r=false;
			// The test is strictly greater: 50 gives false and 51 gives true.
			if(count>50)
			{
				r=true;
			}
			return r;
		}

		#region Properties

		/// <summary>
		/// 文件ID
		/// </summary>
		public int FileID
		{
			get{return fID;}
			set{fID=value;}
		}
		/// <summary>
		/// 文件大小
		/// </summary>
		public int FileSize
		{
			get{return fSize;}
			set{fSize=value;}
		}

		/// <summary>
		/// 小文件大小
		/// </summary>
		public int SmallFileSize
		{
			get{return smSize;}
			set{smSize=value;}
		}

		/// <summary>
		/// 文件路径
		/// </summary>
		public string FilePath
		{
			get{return fPath;}
			set{fPath=value;}
		}

		/// <summary>
		/// 小文件的名称
		/// </summary>
		public string SmallFileName
		{
			get{return smName;}
			set{smName=value;}
		}

		/// 文件名
		public string FileName
		{
			get{return fName;}
			set{fName=value;}
		}

		/// <summary>
		/// 文件类型
		/// </summary>
		public string FileType
		{
			get{return fType;}
			set{fType=value;}
		}

		/// <summary>
		/// 文件宽
		/// </summary>
		public int Width
		{
			get{return width;}
			set{width=value;}
		}

		/// <summary>
		/// 文件高
		/// </summary>
		public int Height
		{
			get{return height;}
			set{height=value;}
		}

		/// <summary>
		/// 上传之前的文件名
		/// </summary>
		public string BaseFileName
		{
			get{return baseFileName;}
			set{baseFileName=value;}
		}

		/// <summary>
		/// 取得绝对的路径和文件名
		/// </summary>
		public string AbsolutePathAndBaseFileName
		{
			// FilePath already ends in "/", so "pics/" plus "a.jpg" gives "pics/a.jpg".
			// CheckNewFiles compares scanned paths with this and with AbsolutePathAndName.
			get{return this.FilePath+this.BaseFileName;}
		}

		/// <summary>
		/// 取得绝对的路径和文件名
		/// </summary>
		public string AbsolutePathAndName
		{
			get{return this.FilePath+this.FileName;}
		}
		/// <summary>
		/// 取得小文件的绝对路径
		/// </summary>
		public string SmallFullAbsoluteUrlPathAndName
		{
			get
			{
				// Uses the stored SmallFileName, whereas FullPhysicalPathForSmallImage derives the
				// name from FileName.
				return "/"+UploadFilePathForAbsolute+"/"+this.FilePath+SmallImageDirectory+"/"+this.SmallFileName;
			}
		}
		public string FullAbsoluteUrlPathAndName
		{
			get{return "/"+UploadFilePathForAbsolute+"/"+this.AbsolutePathAndName;}
		}

		/// <summary>
		/// 获得绝对物理路径
		/// </summary>
		public string FullPhysicalPath
		{
			// Mixes separators: UploadFilePath ends in "\" and FilePath uses "/", giving for
			// example "...\UploadFile\pics/a.jpg", which Windows file APIs accept.
			get{return FullPhysicalPathNoFileName+FileName;}
		}

		/// <summary>
		/// 取得绝对物理路径而不加文件名
		/// </summary>
		public string FullPhysicalPathNoFileName
		{
			get{return UploadFilePath+FilePath;}
		}

		/// <summary>
		/// 返回小图片的绝对物理路径
		/// </summary>
		public string FullPhysicalPathForSmallImage
		{
			// The thumbnail lives in the small folder under the file's folder, named with "s"
			// before the extension.
			get{return FullPhysicalPathNoFileName+SmallImageDirectory+"\\"+this.GetThumbnailImageName();}
		}

		/// <summary>
		/// 上次修改的文件名称，与FileName在不一至时表示已经修改过
		/// </summary>
		public string Backup
		{
			get{return backup;}
			set{backup=value;}
		}

		/// <summary>
		/// 文件上传时间
		/// </summary>
		public DateTime JoinDate
		{
			get{return fJoinDate;}
			set{fJoinDate=value;}
		}

		/// <summary>
		/// 文件上传路径，CS引用不推荐使用
		/// </summary>
		public static string UploadFilePath
		{
			// The physical root ends with a backslash, and callers append relative paths directly
			// to it.
			get{return Utils.SiteRootAndPath+UploadFilePathForAbsolute+"\\";}
		}

		/// <summary>
		/// 文件上传路径，CS引用不推荐使用
		/// </summary>
		public static string UploadFilePathForAbsolute
		{
			get{return "UploadFile";}
		}

		/// <summary>
		/// 得到具体的文件位置,CS引用不推荐使用
		/// </summary>
		public static string GetUrlPath(string filePath,string fileName)
		{
			// RunFolderName "site" with "pics/" and "a.jpg" gives "/site/UploadFile/pics/a.jpg";
			// an empty run folder gives "/UploadFile/pics/a.jpg".
			string s="/"+Utils.RunFolderName;
		    if(s=="/")s="";
			s+="/"+SFile.UploadFilePathForAbsolute+"/"+filePath+fileName;
			return s;
		}

		/// <summary>
		/// 得到小文图文件夹的位置
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public static string GetUrlPathForSmall(string filePath,string fileName)
		{
			string s="/"+Utils.RunFolderName;
			if(s=="/")s="";
			s+="/"+SFile.UploadFilePathForAbsolute+"/"+filePath+SFile.SmallImageDirectory+"/"+fileName;
			return s;
		}

		/// <summary>
		///  得到size的形式（从fsize返回文本）
		/// </summary>
		public string FileSizeStr
		{
			get{
				return GetFileSizeForString(FileSize.ToString());
				}
		}

		public static string GetFileSizeForString(object size)
		{
			// Divides by 1024 while the value is above 1024, then rounds to two decimals. 1536
			// gives "1.5 K", exactly 1024 stays "1024 Byte", and an int never gets past the G
			// step.
			int fs=Convert.ToInt32(size);
			string str;
			float i=fs;
			int ii=0;
			while(i>1024)
			{
				i/=1024;
				ii++;
			}
            str=(Math.Round(i,2))+" ";
			switch(ii)
			{
				case 0:
					str+="Byte";
					break;
				case 1:
					str+="K";
					break;
				case 2:
					str+="M";
					break;
				case 3:
					str+="G";
					break;
			}
			return str;
		}

		
		/// <summary>
		/// 缩略图的宽度
		/// </summary>
		public static int ConfigWidth
		{
			get{
				int w=Convert.ToInt32(Config.Current.BasicInfo[BasicConfigNames.GoodsPhotoWidth]);
				// Values outside 50–500 fall back to 100, which also bounds the thumbnail canvas
				// in ResizeImage.
				return (w>=50 && w<=500)?w:100;
			}
		}

		/// <summary>
		/// 缩略图的高度
		/// </summary>
		public static int ConfigHeight
		{
			get{
				int w=Convert.ToInt32(Config.Current.BasicInfo[BasicConfigNames.GoodsPhotoHeight]);
				return (w>=50 && w<=500)?w:100;
			}
		}

		
		/// <summary>
		/// 缩略图是否用配色填充
		/// </summary>
		public static bool ConfigIsfillPhoto
		{
			get{
				return Convert.ToBoolean(Config.Current.BasicInfo[BasicConfigNames.IsFillPhoto]);
			}
		}

		/// <summary>
		/// 缩略图填充色
		/// </summary>
		public static Color ConfigFillPhotoColor
		{
			get{
				Color cl=Color.White;
				 string s=Config.Current.BasicInfo[BasicConfigNames.FillPhotoColor].ToString();
                    // Only strings of 4 to 7 characters are parsed as HTML colours, such as
                    // "#FFF"; anything else keeps white.
                    if(s.Length>3 && s.Length<8)
					{
						//#FFFFFF
						cl=ColorTranslator.FromHtml(s);
					}
				return cl;
			}
		}

        public static Water Water
		{
			// Builds a new Water from the current configuration on every access.
			get{ return new Water(Config.Current);}
		}

		#endregion
	}

}
