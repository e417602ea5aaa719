namespace TalleLor.Model
{
    /// <summary>
    /// 订单支付状态 (Orders.PaymentStatus)
    /// </summary>
    public enum PaymentStatus
    {
        GetPaymentOrders = 1,
        Paymented = 2
    }
}
