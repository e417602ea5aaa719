using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 缩略图与水印 (设置见 config/Image.Config)
    /// </summary>
    public class Watermark
    {
        /// <summary>
        /// 按比例缩放到 width x height 以内; Pad 时以 Bgcolor 填满整个大小;
        /// Watermark 时加文字 (WatermarkType 0, Text 为文字) 或图片 (Text 为图片路径) 水印,
        /// Position 含 left/right 与 top/bottom (如 "RightBottom"), 缺省居中; Transparency 1..10 (10 不透明)
        /// </summary>
        public Image ResizeImage(Image src, int width, int height, ImagesInfo info)
        {
            float scale = Math.Min((float)width / src.Width, (float)height / src.Height);
            if (scale > 1)
                scale = 1;
            int w = Math.Max(1, (int)(src.Width * scale));
            int h = Math.Max(1, (int)(src.Height * scale));
            int canvasW = info.Pad ? width : w;
            int canvasH = info.Pad ? height : h;

            Bitmap bitmap = new Bitmap(canvasW, canvasH);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                if (info.Pad)
                    g.Clear(ColorTranslator.FromHtml(info.Bgcolor));
                g.DrawImage(src, (canvasW - w) / 2, (canvasH - h) / 2, w, h);
                if (info.Watermark && !string.IsNullOrEmpty(info.Text))
                    DrawWatermark(g, canvasW, canvasH, info);
            }
            src.Dispose();
            return bitmap;
        }

        private static void DrawWatermark(Graphics g, int width, int height, ImagesInfo info)
        {
            float alpha = info.Transparency / 10f;
            string position = info.Position.ToLower();
            if (info.WatermarkType == 0)
            {
                using (Font font = new Font(info.Font, info.FontSize, GraphicsUnit.Pixel))
                {
                    SizeF size = g.MeasureString(info.Text, font);
                    PointF at = Place(position, width, height, size.Width, size.Height);
                    Color color = ColorTranslator.FromHtml(info.FontColor);
                    using (Brush brush = new SolidBrush(Color.FromArgb((int)(alpha * 255), color)))
                    {
                        g.DrawString(info.Text, font, brush, at);
                    }
                }
            }
            else
            {
                string path = info.Text;
                if (!Path.IsPathRooted(path))
                    path = TalleLor.Utility.SitePath.GetCurrentPath() + path.TrimStart('/', '~', '\\');
                using (Image mark = Image.FromFile(path))
                {
                    PointF at = Place(position, width, height, mark.Width, mark.Height);
                    ColorMatrix matrix = new ColorMatrix();
                    matrix.Matrix33 = alpha;
                    using (ImageAttributes attributes = new ImageAttributes())
                    {
                        attributes.SetColorMatrix(matrix);
                        g.DrawImage(mark, new Rectangle((int)at.X, (int)at.Y, mark.Width, mark.Height), 0, 0, mark.Width, mark.Height, GraphicsUnit.Pixel, attributes);
                    }
                }
            }
        }

        private static PointF Place(string position, int width, int height, float w, float h)
        {
            float x = position.Contains("left") ? 0 : position.Contains("right") ? width - w : (width - w) / 2;
            float y = position.Contains("top") ? 0 : position.Contains("bottom") ? height - h : (height - h) / 2;
            return new PointF(x, y);
        }

        /// <summary>
        /// 按扩展名的格式保存图片, 然后释放它
        /// </summary>
        public void Save(string path, ref Image img)
        {
            ImageFormat format;
            switch (Path.GetExtension(path).ToLower())
            {
                case ".gif": format = ImageFormat.Gif; break;
                case ".png": format = ImageFormat.Png; break;
                case ".bmp": format = ImageFormat.Bmp; break;
                case ".tiff": format = ImageFormat.Tiff; break;
                default: format = ImageFormat.Jpeg; break;
            }
            img.Save(path, format);
            img.Dispose();
            img = null;
        }
    }
}
