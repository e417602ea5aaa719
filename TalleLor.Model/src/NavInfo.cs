using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Nav 实体类
    /// </summary>
    [Serializable]
    public class NavInfo
    {
        public int Id { get; set; }
        public string Ctype { get; set; }
        public int Cid { get; set; }
        public string Name { get; set; }
        public int IsShow { get; set; }
        public int Sequence { get; set; }
        public int OpenNew { get; set; }
        public string Url { get; set; }
        public string Position { get; set; }
    }
}
