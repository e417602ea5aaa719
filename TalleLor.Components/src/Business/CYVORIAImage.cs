using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

using TalleLor.Components.Utility;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 图片处理：水印图片、水印文字、保存。透明度取 1-10，10 为不透明
	/// </summary>
	public class CYVORIAImage
	{
		public CYVORIAImage()
		{
		}

		private static int GetX(int width, int itemWidth, Align align, int margin)
		{
			switch (align)
			{
				case Align.Left:
					return margin;
				case Align.Right:
					return width - itemWidth - margin;
				default:
					return (width - itemWidth) / 2;
			}
		}

		private static int GetY(int height, int itemHeight, VAlign valign, int margin)
		{
			switch (valign)
			{
				case VAlign.Top:
					return margin;
				case VAlign.Bottom:
					return height - itemHeight - margin;
				default:
					return (height - itemHeight) / 2;
			}
		}

		private static ImageAttributes GetAttributes(int transparence)
		{
			ColorMatrix cm = new ColorMatrix();
			cm.Matrix33 = transparence / 10f;
			ImageAttributes ia = new ImageAttributes();
			ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			return ia;
		}

		/// <summary>
		/// 在 image 上按位置画 water，x、y 为离边的距离
		/// </summary>
		public Image DrawingImage(Image image, Image water, int transparence, Align align, VAlign valign, int x, int y)
		{
			image = ToBitmap(image);
			using (Graphics g = Graphics.FromImage(image))
			{
				int left = GetX(image.Width, water.Width, align, x);
				int top = GetY(image.Height, water.Height, valign, y);
				g.DrawImage(water, new Rectangle(left, top, water.Width, water.Height), 0, 0, water.Width, water.Height, GraphicsUnit.Pixel, GetAttributes(transparence));
			}
			return image;
		}

		/// <summary>
		/// 在底图 bitmap 上按位置画 image，margin 为离边的距离
		/// </summary>
		public Image DrawingImage(Bitmap bitmap, Image image, int transparence, Align align, VAlign valign, float margin)
		{
			return DrawingImage(bitmap, image, transparence, align, valign, (int)margin, (int)margin);
		}

		/// <summary>
		/// 在 image 上写文字；shadow 不为 null 时先画一层偏移 1 像素的阴影
		/// </summary>
		public Image DrawingString(Image image, string text, int transparence, Font font, SolidBrush brush, SolidBrush shadow, Align align, VAlign valign, int margin)
		{
			image = ToBitmap(image);
			using (Graphics g = Graphics.FromImage(image))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				SizeF size = g.MeasureString(text, font);
				int left = GetX(image.Width, (int)size.Width, align, margin);
				int top = GetY(image.Height, (int)size.Height, valign, margin);
				int alpha = transparence * 255 / 10;
				if (shadow != null)
					g.DrawString(text, font, new SolidBrush(Color.FromArgb(alpha, shadow.Color)), left + 1, top + 1);
				g.DrawString(text, font, new SolidBrush(Color.FromArgb(alpha, brush.Color)), left, top);
			}
			return image;
		}

		/// <summary>
		/// 保存图片，格式按扩展名；image 可以是从同一文件读出的图片，保存前先复制并释放原图
		/// </summary>
		public void Save(string path, ref Image image)
		{
			Bitmap copy = new Bitmap(image);
			image.Dispose();
			image = copy;
			copy.Save(path, GetFormat(path));
		}

		private static ImageFormat GetFormat(string path)
		{
			switch (Path.GetExtension(path).ToLower())
			{
				case ".gif":
					return ImageFormat.Gif;
				case ".png":
					return ImageFormat.Png;
				case ".bmp":
					return ImageFormat.Bmp;
				default:
					return ImageFormat.Jpeg;
			}
		}

		/// <summary>
		/// 索引色图片不能直接绘图，先转成 32 位位图
		/// </summary>
		private static Image ToBitmap(Image image)
		{
			if ((image.PixelFormat & PixelFormat.Indexed) == 0)
				return image;
			Bitmap bmp = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(bmp))
				g.DrawImage(image, 0, 0, image.Width, image.Height);
			return bmp;
		}
	}
}
