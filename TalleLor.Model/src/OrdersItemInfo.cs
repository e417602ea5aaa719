using System;

namespace TalleLor.Model
{
    /// <summary>
    /// OrdersItem 实体类
    /// </summary>
    [Serializable]
    public class OrdersItemInfo
    {
        public int OrderItemId { get; set; }
        public string OrderId { get; set; }
        public int ProductId { get; set; }
        public string Number { get; set; }
        public int Supplier { get; set; }
        public string ProductName { get; set; }
        public int Quantity { get; set; }
        public int ShipmentQuantity { get; set; }
        public int AuctionType { get; set; }
        public string Unit { get; set; }
        public decimal CostPrice { get; set; }
        public decimal MarketPrice { get; set; }
        public decimal SalePrice { get; set; }
        public string Remark { get; set; }
        public int Weight { get; set; }
        public int Points { get; set; }
        public DateTime JoinDate { get; set; }
        public string Extent { get; set; }
    }
}
