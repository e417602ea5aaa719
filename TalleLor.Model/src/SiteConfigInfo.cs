using System;

namespace TalleLor.Model
{
    /// <summary>
    /// SiteConfig 实体类
    /// </summary>
    [Serializable]
    public class SiteConfigInfo
    {
        public string MainConnectstring { get; set; }
        public string Theme { get; set; }
        public string BackUp { get; set; }
        public string ImagePath { get; set; }
    }
}
