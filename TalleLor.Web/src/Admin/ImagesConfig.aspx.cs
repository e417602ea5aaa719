/*
 * Builds thumbnails for the images under the configured image folder when CreateImage is clicked.
 * The handler joins the site's current path with ImagePath and passes the result to TextWaterMark.
 * TextWaterMark makes a small/ folder in the folder it is given and writes a resized copy of each
 * matching image file into it. It recurses into each subfolder whose path lacks "small". Resize
 * width, height and options are read from ImageConfig for each file.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
namespace TalleLor.Web.Admin
{
    public partial class ImagesConfig : TalleLor.Web.Component.AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if(!IsPostBack)
           {
                LoadData();
            }
        }

        private void LoadData()
        { 
        
        }

        protected void CreateImage_Click(object sender, EventArgs e)
        {
            TextWaterMark(TalleLor.Utility.SitePath.GetCurrentPath() + TalleLor.Config.SiteConfig.GetConfig().ImagePath + "/"); 
        }

      
        private void TextWaterMark(string oldFolder)
        {
            // Adds a trailing separator so "small/" and file names join directly, e.g.
            // "C:\site\img" becomes "C:\site\img\"; subfolder paths arrive without one.
            if (oldFolder[oldFolder.Length - 1] != Path.DirectorySeparatorChar)
            {
                oldFolder = oldFolder + Path.DirectorySeparatorChar;
            }
            if (!Directory.Exists(oldFolder+"small/"))
            {
                Directory.CreateDirectory(oldFolder + "small/");
            }
            // Returns files and subdirectories together as full paths, so each entry is tested as
            // a folder first.
            string[] strs = Directory.GetFileSystemEntries(oldFolder);
            foreach (string MaiImage in strs)
            {
                // The test looks at the whole path, so the small/ output folder and every folder
                // below a path containing "small" are skipped, which keeps thumbnails from being
                // resized again.
                if (Directory.Exists(MaiImage) && MaiImage.IndexOf("small") == -1)
                {
                    TextWaterMark(MaiImage);
                }
                else if (
                   Path.GetExtension(MaiImage).ToLower() == ".bmp" ||
                   Path.GetExtension(MaiImage).ToLower() == ".jpg" ||
                   Path.GetExtension(MaiImage).ToLower() == ".gif" ||
                   Path.GetExtension(MaiImage).ToLower() == ".png" ||
                   Path.GetExtension(MaiImage).ToLower() == ".jpeg" ||
                   Path.GetExtension(MaiImage).ToLower() == ".tiff" ||
                   Path.GetExtension(MaiImage).ToLower() == ".rif" ||
                   Path.GetExtension(MaiImage).ToLower() == ".pict" ||
                   Path.GetExtension(MaiImage).ToLower() == ".jpeg"
                   )
                {
                    // The extension is lowercased before comparison, so ".JPG" also matches; a new
                    // Watermark and the image config are fetched for each file.
                    BLL.Watermark bll = new BLL.Watermark();
                    Model.ImagesInfo info = TalleLor.Config.ImageConfig.GetConfig(); 
                    System.Drawing.Image img = bll.ResizeImage(System.Drawing.Image.FromFile(MaiImage),info.Width,info.Height,info); 
                    // The thumbnail keeps the original file name inside this folder's small/
                    // subfolder.
                    bll.Save(oldFolder + "small/" + Path.GetFileName(MaiImage), ref img);
                }
            }
        }
    }
}
