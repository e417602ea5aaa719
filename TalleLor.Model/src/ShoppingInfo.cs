using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Shopping 实体类
    /// </summary>
    [Serializable]
    public class ShoppingInfo
    {
        public int Productid { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public int Supplier { get; set; }
        public int ProductCount { get; set; }
        public string Unit { get; set; }
        public decimal CostPrice { get; set; }
        public decimal MarketPrice { get; set; }
        public decimal Saleprice { get; set; }
        public decimal Subtotal { get; set; }
        public decimal Weight { get; set; }
        public int Points { get; set; }
        public string Extend { get; set; }
    }
}
