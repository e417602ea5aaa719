using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Votes 实体类
    /// </summary>
    [Serializable]
    public class VotesInfo
    {
        public int Vid { get; set; }
        public string Name { get; set; }
        public int IsShow { get; set; }
        public int Multi { get; set; }
        public int VoteCount { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public DateTime JoinDate { get; set; }
    }
}
