using System;

namespace TalleLor.Model
{
    /// <summary>
    /// ProductAttributes 实体类
    /// </summary>
    [Serializable]
    public class ProductAttributesInfo
    {
        public int PAId { get; set; }
        public int ProductId { get; set; }
        public int AttributeId { get; set; }
        public string ValueStr { get; set; }
    }
}
