using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Help 实体类
    /// </summary>
    [Serializable]
    public class HelpInfo
    {
        public int Hid { get; set; }
        public int Cid { get; set; }
        public string Title { get; set; }
        public string KeyWords { get; set; }
        public string Description { get; set; }
        public int Sequence { get; set; }
        public int Location { get; set; }
        public DateTime JoinDate { get; set; }
        public string Content { get; set; }
    }
}
