using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Link 实体类
    /// </summary>
    [Serializable]
    public class LinkInfo
    {
        public int Lid { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public int Type { get; set; }
        public string URL { get; set; }
        public int sequence { get; set; }
        public int location { get; set; }
        public DateTime JoinDate { get; set; }
    }
}
