using System;
using System.Collections.Specialized;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TalleLor.Controls
{
    /// <summary>
    /// 图片上传框：文本框中是图片地址（Text），旁边的文件框选了图片时，回发时把它存到站点下的 RootPath 目录，
    /// 并把 Text 设为它的地址（如 /UploadFile/20090101120000000.jpg）。
    /// </summary>
    [ToolboxData("<{0}:UpLoadImg runat=server></{0}:UpLoadImg>")]
    public class UpLoadImg : TextBox
    {
        /// <summary>
        /// 图片保存目录（相对站点根目录，以 / 结尾）
        /// </summary>
        private const string RootPath = "UploadFile/";

        private string FileKey
        {
            get { return UniqueID + "$File"; }
        }

        protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            bool changed = base.LoadPostData(postDataKey, postCollection);
            HttpPostedFile file = Page.Request.Files[FileKey];
            if (file == null || file.ContentLength == 0)
                return changed;
            string ext = Path.GetExtension(file.FileName.Substring(file.FileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1)).ToLower();
            if (Array.IndexOf(new string[] { ".jpg", ".jpeg", ".gif", ".png", ".bmp" }, ext) < 0)
                return changed;
            string name = DateTime.Now.ToString("yyyyMMddHHmmssfff") + ext;
            string folder = Path.Combine(Page.Request.PhysicalApplicationPath, RootPath.Replace('/', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(folder);
            file.SaveAs(Path.Combine(folder, name));
            Text = Page.Request.ApplicationPath.TrimEnd('/') + "/" + RootPath + name;
            return true;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page.Form != null && Page.Form.Enctype.Length == 0)
                Page.Form.Enctype = "multipart/form-data";
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, FileKey);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }
}
