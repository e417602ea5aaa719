using System;

namespace TalleLor.Model
{
    /// <summary>
    /// HelpCategory 实体类
    /// </summary>
    [Serializable]
    public class HelpCategoryInfo
    {
        public int Cid { get; set; }
        public string Name { get; set; }
        public string keywords { get; set; }
        public string description { get; set; }
        public string Icon { get; set; }
        public int Sequence { get; set; }
        public int Location { get; set; }
        public DateTime JoinDate { get; set; }
    }
}
