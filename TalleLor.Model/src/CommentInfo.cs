using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Comment 实体类
    /// </summary>
    [Serializable]
    public class CommentInfo
    {
        public int CommentId { get; set; }
        public int ProductId { get; set; }
        public int UserId { get; set; }
        public string Email { get; set; }
        public string Content { get; set; }
        public string Reply { get; set; }
        public bool IsShow { get; set; }
        public bool IsIndex { get; set; }
        public DateTime JoinDate { get; set; }
        public string ProductName { get; set; }
    }
}
