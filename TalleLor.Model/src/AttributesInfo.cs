using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Attributes 实体类
    /// </summary>
    [Serializable]
    public class AttributesInfo
    {
        public int AttributeId { get; set; }
        public int CategoryId { get; set; }
        public string Name { get; set; }
        public string Help { get; set; }
        public bool AllowSearch { get; set; }
        public bool AllowUser { get; set; }
        public bool AllowMulti { get; set; }
    }
}
