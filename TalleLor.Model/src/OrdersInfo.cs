using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Orders 实体类
    /// </summary>
    [Serializable]
    public class OrdersInfo
    {
        public string OrderId { get; set; }
        public DateTime OrderDate { get; set; }
        public string ConsigneeName { get; set; }
        public string Province { get; set; }
        public int ProvinceId { get; set; }
        public string Address { get; set; }
        public string PostCode { get; set; }
        public string Phone { get; set; }
        public string Moblie { get; set; }
        public string PaymentGateway { get; set; }
        public string PaymentName { get; set; }
        public string CurrencyCode { get; set; }
        public string CurrencyName { get; set; }
        public int Shippingid { get; set; }
        public string ShippingName { get; set; }
        public decimal Freight { get; set; }
        public string Email { get; set; }
        public decimal PayCharge { get; set; }
        public int Weight { get; set; }
        public decimal CostPrice { get; set; }
        public decimal Amount { get; set; }
        public int UserId { get; set; }
        public string Username { get; set; }
        public string ShipOrderNumber { get; set; }
        public string ShipName { get; set; }
        public decimal AdjustedFreight { get; set; }
        public decimal AdjustedPayCharge { get; set; }
        public decimal AdjustedDiscount { get; set; }
        public string Remark { get; set; }
        public string VerifyCode { get; set; }
        public bool IsManagerCreated { get; set; }
        public int OrderState { get; set; }
        public int ShippingStatus { get; set; }
        public int PaymentStatus { get; set; }
        public decimal Total { get; set; }
    }
}
