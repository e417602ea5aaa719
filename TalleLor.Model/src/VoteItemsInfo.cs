using System;

namespace TalleLor.Model
{
    /// <summary>
    /// VoteItems 实体类
    /// </summary>
    [Serializable]
    public class VoteItemsInfo
    {
        public int viId { get; set; }
        public int vId { get; set; }
        public string iName { get; set; }
        public int ItemCount { get; set; }
    }
}
