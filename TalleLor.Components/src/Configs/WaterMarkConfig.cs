/*
 * Holds the watermark and product-photo settings stored in the BasicInfo section of the base
 * config, and writes them back. The constructor calls InitConfig and then loads each value,
 * turning "0"-style flags into bools and the WaterType enum, color text into Color, and numbers
 * into ints. Update calls InitConfig again, writes every field back in the reverse form, and calls
 * config.Update. Position codes are strings "0" to "8", which GetVAlign and GetAlign turn into
 * vertical and horizontal alignment for the read-only position properties.
 */
using System;
using System.Drawing;
namespace TalleLor.Components.Configs
{
    /// <summary>
    /// 水印配置
    /// </summary>
    public class WaterMarkConfig : Business.Configs.BaseConfig
    {
        private  bool isOpenWaterMark = false;
        private  WaterType waterType = WaterType.Image;
        private  string water = "";
        private  string waterImage = "";
        private  string waterPosition = "";
        private  string waterImagePosition = "";
        /// <summary>
        /// Default used until a config value is loaded; the setter accepts any int.
        /// </summary>
        private  int waterTransparence = 7;
        private  string waterFont = "";
        private  Color waterColor = Color.DarkGray;
        /// <summary>
        /// Default text size; the WaterSize setter only replaces it with values from 11 to 499.
        /// </summary>
        private  int waterSize = 30;
        private int goodsPhotoWidth = 0;
        private int goodsPhotoHeight = 0;
        private bool isFillPhoto = false;
        private string fillPhotoColor = "";

        public WaterMarkConfig()
        {
            InitConfig();
            LoadWaterMarkConfig();
        }

        /// <summary>
        /// 读取配置文件
        /// </summary>
        private void LoadWaterMarkConfig()
        {
            // Any stored value other than "0" turns watermarking on, for example "1" or "yes".
            IsOpenWaterMark = config.BasicInfo[Business.Configs.BasicConfigNames.IsOpenWaterMark].ToString() == "0" ? false : true; ;
            // "0" means Text and anything else means Image, which matches the 0/1 that Update
            // writes.
            WaterType = config.BasicInfo[Business.Configs.BasicConfigNames.WaterType].ToString() == "0" ? WaterType.Text : WaterType.Image;
            WaterString = config.BasicInfo[Business.Configs.BasicConfigNames.WaterString].ToString();
            WaterImage = config.BasicInfo[Business.Configs.BasicConfigNames.WaterImage].ToString();
            // Values are assigned through properties, so the ImagePosition empty-string handling
            // and the WaterSize range check both apply while loading.
            StringPosition = config.BasicInfo[Business.Configs.BasicConfigNames.WaterPosition].ToString();
            ImagePosition = config.BasicInfo[Business.Configs.BasicConfigNames.WaterImagePosition].ToString();
            // Convert.ToInt32 throws on non-numeric text, so the constructor fails on a malformed
            // value.
            WaterTransparence = Convert.ToInt32(config.BasicInfo[Business.Configs.BasicConfigNames.WaterTransparence]);
            WaterFont = config.BasicInfo[Business.Configs.BasicConfigNames.WaterFont].ToString();
            WaterColor = GetColorFromHTML(config.BasicInfo[Business.Configs.BasicConfigNames.WaterColor].ToString());
            WaterSize = Convert.ToInt32(config.BasicInfo[Business.Configs.BasicConfigNames.WaterSize]);
            goodsPhotoHeight = Convert.ToInt32(config.BasicInfo[Business.Configs.BasicConfigNames.GoodsPhotoHeight]);
            goodsPhotoWidth= Convert.ToInt32(config.BasicInfo[Business.Configs.BasicConfigNames.GoodsPhotoWidth]);
            // Unlike IsOpenWaterMark, this flag is read with Convert.ToBoolean ("True"/"False"),
            // and Update stores it as a bool rather than as 1/0.
            isFillPhoto = Convert.ToBoolean(config.BasicInfo[Business.Configs.BasicConfigNames.IsFillPhoto]);
            fillPhotoColor= config.BasicInfo[Business.Configs.BasicConfigNames.FillPhotoColor].ToString();
        }

        /// <summary>
        /// 更新水印配置
        /// </summary>
        public void Update()
        {
            // Reloads config before writing so the assignments below land on a freshly initialized
            // config object.
            InitConfig();
            config.BasicInfo[Business.Configs.BasicConfigNames.IsOpenWaterMark] = isOpenWaterMark ? 1 : 0;
            // Text is stored as 0 and Image as 1, the reverse of the mapping used when loading.
            config.BasicInfo[Business.Configs.BasicConfigNames.WaterType] = waterType == WaterType.Text ? 0 : 1;
            config.BasicInfo[Business.Configs.BasicConfigNames.WaterString] = water;
            config.BasicInfo[Business.Configs.BasicConfigNames.WaterImage] = waterImage;
            config.BasicInfo[Business.Configs.BasicConfigNames.WaterPosition] = waterPosition;
            config.BasicInfo[Business.Configs.BasicConfigNames.WaterImagePosition] = waterImagePosition;
            config.BasicInfo[Business.Configs.BasicConfigNames.WaterTransparence] = waterTransparence;
            config.BasicInfo[Business.Configs.BasicConfigNames.WaterFont] = waterFont;
            // The color is stored as HTML color text through ColorTranslator.ToHtml.
            config.BasicInfo[Business.Configs.BasicConfigNames.WaterColor] = GetColorToHTML(waterColor);
            config.BasicInfo[Business.Configs.BasicConfigNames.WaterSize] = waterSize;
            config.BasicInfo[Business.Configs.BasicConfigNames.GoodsPhotoWidth] = goodsPhotoWidth;
            config.BasicInfo[Business.Configs.BasicConfigNames.GoodsPhotoHeight] = goodsPhotoHeight;
            config.BasicInfo[Business.Configs.BasicConfigNames.IsFillPhoto] = isFillPhoto;
            config.BasicInfo[Business.Configs.BasicConfigNames.FillPhotoColor] = fillPhotoColor;
            // Only this call persists the changes; the property setters alone change nothing
            // outside this object.
            config.Update();
        }

        /// <summary>
        /// 后台修改图片时图片图片的最大宽度
        /// </summary>
        public int GoodsPhotoWidth
        {
            get
            {
                return goodsPhotoWidth;
            }
            set
            {
                goodsPhotoWidth = value;
            }
        }

        /// <summary>
        /// 后台修改图片时图片图片的最大高度
        /// </summary>
        public int GoodsPhotoHeight
        {
            get
            {
                return goodsPhotoHeight;
            }
            set
            {
                goodsPhotoHeight = value;
            }
        }

        /// <summary>
        /// 是否显示带背景色的图片
        /// </summary>
        public bool IsFillPhoto
        {
            get
            {
                return isFillPhoto;
            }
            set
            {
                isFillPhoto = value;
            }
        }
        
        /// <summary>
        /// 带背景色的图片颜色，如#ff973e,#f00
        /// </summary>
        public string FillPhotoColor
        {
            get
            {
                return fillPhotoColor;
            }
            set
            {
                fillPhotoColor = value;
            }
        }

        /// <summary>
        /// 获取或设置是否开启水印
        /// </summary>
        public  bool IsOpenWaterMark
        {
            get
            {
                return isOpenWaterMark;
            }
            set
            {
                isOpenWaterMark = value;
            }
        }

        /// <summary>
        /// 获取或设置如果是文字和图片可以选择那种作为水印
        /// </summary>
        public WaterType WaterType
        {
            get
            {
                return waterType;
            }
            set
            {
                waterType = value;
            }
        }

        /// <summary>
        /// 获取或设置水印文字
        /// </summary>
        public string WaterString
        {
            get
            {
                return water;
            }
            set
            {
                water = value;
            }
        }

        /// <summary>
        /// 获取或设置水印图片
        /// </summary>
        public string WaterImage
        {
            get
            {
                return waterImage;
            }
            set
            {
                waterImage = value;
            }
        }

        /// <summary>
        /// 获取VAlign，代表文字的垂直位置
        /// </summary>
        private Utility.VAlign GetVAlign(string position)
        {
            Utility.VAlign align = Utility.VAlign.Top;
            switch (position)
            {
                case "0":
                case "1":
                case "2":
                    align = Utility.VAlign.Bottom;
                    break;
                case "3":
                case "4":
                case "5":
                    align = Utility.VAlign.Center;
                    break;
            }
            return align;
        }

        /// <summary>
        /// 获取Align，代表文字的横向位置
        /// </summary>
        private Utility.Align GetAlign(string position)
        {
            Utility.Align align = Utility.Align.Right;
            switch (position)
            {
                case "1":
                case "4":
                case "7":
                    align = Utility.Align.Center;
                    break;
                case "2":
                case "5":
                case "8":
                    align = Utility.Align.Left;
                    break;
            }
            return align;
        }

        /// <summary>
        /// 获取或设置如果水印是文字，应显示的位置
        /// </summary>
        public string StringPosition
        {
            get
            {
                return waterPosition;
            }
            set
            {
                waterPosition = value;
            }
        }

        /// <summary>
        /// 获取文字的VAlign
        /// </summary>
        public Utility.VAlign StringPositionVAnign
        {
            get
            {
                return GetVAlign(StringPosition);
            }
        }

        /// <summary>
        /// 获取文字的Align
        /// </summary>
        public Utility.Align StringPositionAnign
        {
            get
            {
                return GetAlign(StringPosition);
            }
        }

        /// <summary>
        /// 获取图片的VAlign
        /// </summary>
        public Utility.VAlign ImagePositionVAnign
        {
            get
            {
                return GetVAlign(ImagePosition);
            }
        }

        /// <summary>
        /// 获取图片的Align
        /// </summary>
        public Utility.Align ImagePositionAnign
        {
            get
            {
                return GetAlign(ImagePosition);
            }
        }

        /// <summary>
        /// 获取或设置如果水印是图片，图片的显示位置
        /// </summary>
        public string ImagePosition
        {
            get
            {
                // An empty position becomes "1" on first read, which is bottom-center.
                if (waterImagePosition == "") waterImagePosition = "1";
                return waterImagePosition;
            }
            set
            {
                // An empty assignment never clears the position; it keeps the current value, or
                // "1" if none is set.
                if (value != "")
                {
                    waterImagePosition = value;
                } else
                {
                    if (waterImagePosition == "") waterImagePosition = "1";
                }
            }
        }

        /// <summary>
        /// 获取或设置水印的透明度
        /// </summary>
        public int WaterTransparence
        {
            get
            {
                return waterTransparence;
            }
            set
            {
                waterTransparence = value;
            }
        }

        /// <summary>
        /// 获取或设置水印用的字体
        /// </summary>
        public string WaterFont
        {
            get
            {
                return waterFont;
            }
            set
            {
                waterFont = value;
            }
        }

        /// <summary>
        /// Color是从html代码返回的颜色
        /// string html="#FFFFFF"或者"#FFF"均可
        /// </summary>
        public Color WaterColor
        {
            get
            {
                return waterColor;
            }
            set
            {
                waterColor = value;
            }
        }

        /// <summary>
        /// 从html字符代码取得颜色
        /// </summary>
        /// <param name="html">如2或者#FFF</param>
        /// <returns></returns>
        public Color GetColorFromHTML(string html)
        {
            Color color = Color.DarkGray;
            try
            {
                // Only strings of 4 to 7 characters, such as "#FFF" or "#FFFFFF", are parsed. A
                // shorter string like "2", a longer one, a null or an unparsable value falls back
                // to DarkGray.
                if (html.Length > 3 && html.Length < 8)
                {
                    color = System.Drawing.ColorTranslator.FromHtml(html);
                }
            }
            catch
            {
                //maybe empty or wrong string
            }
            return color;
        }

        /// <summary>
        /// 返回;的html值
        /// </summary>
        public string GetColorToHTML(Color c)
        {
            return System.Drawing.ColorTranslator.ToHtml(c);
        }

        /// <summary>
        /// 获取或设置水印文字尺寸
        /// </summary>
        public int WaterSize
        {
            get
            {
                return waterSize;
            }
            set
            {
                // Values outside 11 to 499 are silently ignored: 10 keeps the old size, while 11
                // is accepted.
                if (value > 10 && value < 500)
                {
                    waterSize = value;
                }
            }
        }
    }
}
