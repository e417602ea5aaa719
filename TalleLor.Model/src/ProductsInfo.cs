using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Products 实体类
    /// </summary>
    [Serializable]
    public class ProductsInfo
    {
        public int ProductId { get; set; }
        public int CategoryId { get; set; }
        public int BrandId { get; set; }
        public int Supplier { get; set; }
        public string Number { get; set; }
        public string Name { get; set; }
        public string SmallImg { get; set; }
        public string BigImg { get; set; }
        public string ShortIntroduce { get; set; }
        public string Introduce { get; set; }
        public string Unit { get; set; }
        public decimal Weight { get; set; }
        public int Point { get; set; }
        public int ProductType { get; set; }
        public int ReleaseType { get; set; }
        public string Keywords { get; set; }
        public string Description { get; set; }
        public int Lowest { get; set; }
        public int Highest { get; set; }
        public bool Recommend { get; set; }
        public bool Latest { get; set; }
        public bool SpecialOffer { get; set; }
        public bool Hotsale { get; set; }
        public bool Shelve { get; set; }
        public bool Discount { get; set; }
        public decimal CostPrice { get; set; }
        public decimal MarketPrice { get; set; }
        public decimal SalePrice { get; set; }
        public int Stocks { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int Views { get; set; }
        public decimal Grade { get; set; }
        public DateTime JoinDate { get; set; }
    }
}
