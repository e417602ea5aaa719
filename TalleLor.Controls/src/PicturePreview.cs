using System.Web.UI;
using System.Web.UI.WebControls;

namespace TalleLor.Controls
{
    /// <summary>
    /// 图片预览：BigImg 不为空时显示该图片的小图，链接到原图；为空时不显示。
    /// </summary>
    [ToolboxData("<{0}:PicturePreview runat=server></{0}:PicturePreview>")]
    public class PicturePreview : WebControl
    {
        /// <summary>
        /// 图片地址
        /// </summary>
        public string BigImg
        {
            get { return ViewState["BigImg"] == null ? "" : (string)ViewState["BigImg"]; }
            set { ViewState["BigImg"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (BigImg.Length == 0)
                return;
            string url = ResolveClientUrl(BigImg);
            writer.AddAttribute(HtmlTextWriterAttribute.Href, url);
            writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, url);
            writer.AddAttribute(HtmlTextWriterAttribute.Height, "40");
            writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }
    }
}
