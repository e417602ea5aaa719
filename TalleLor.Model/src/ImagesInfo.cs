using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Images 实体类
    /// </summary>
    [Serializable]
    public class ImagesInfo
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public bool Pad { get; set; }
        public string Bgcolor { get; set; }
        public bool Watermark { get; set; }
        public int WatermarkType { get; set; }
        public string Text { get; set; }
        public string Position { get; set; }
        public int FontSize { get; set; }
        public string Font { get; set; }
        public string FontColor { get; set; }
        public int Transparency { get; set; }
    }
}
