using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Brand 实体类
    /// </summary>
    [Serializable]
    public class BrandInfo
    {
        public int BrandId { get; set; }
        public string Name { get; set; }
        public string Logo { get; set; }
        public string keywords { get; set; }
        public string Description { get; set; }
        public string URL { get; set; }
        public int Sequence { get; set; }
        public bool IsShow { get; set; }
    }
}
