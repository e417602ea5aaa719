using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Notice 实体类
    /// </summary>
    [Serializable]
    public class NoticeInfo
    {
        public int Nid { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public int Sequence { get; set; }
    }
}
