using System;

namespace TalleLor.Model
{
    /// <summary>
    /// AttributeItems 实体类
    /// </summary>
    [Serializable]
    public class AttributeItemsInfo
    {
        public int ItemId { get; set; }
        public int AttributeId { get; set; }
        public string ItemName { get; set; }
    }
}
