using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Category 实体类
    /// </summary>
    [Serializable]
    public class CategoryInfo
    {
        public int CategoryId { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; }
        public string Keywords { get; set; }
        public string Description { get; set; }
        public string Path { get; set; }
        public int RootId { get; set; }
        public int Depth { get; set; }
        public int Sequence { get; set; }
        public bool IsShow { get; set; }
        public bool Recommend { get; set; }
        public bool Hot { get; set; }
        public bool New { get; set; }
    }
}
