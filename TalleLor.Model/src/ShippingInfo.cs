using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Shipping 实体类
    /// </summary>
    [Serializable]
    public class ShippingInfo
    {
        public int ShippingId { get; set; }
        public string Name { get; set; }
        public int Weight { get; set; }
        public int AddWeight { get; set; }
        public decimal Price { get; set; }
        public decimal AddPrice { get; set; }
        public string Description { get; set; }
        public int Sequence { get; set; }
        public bool IsDefault { get; set; }
        public bool IsEnable { get; set; }
    }
}
