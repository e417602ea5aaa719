/*
 * Contract for starting a payment for an order with a third-party gateway.
 */
using TalleLor.Model;

namespace TalleLor.Pay
{
	public interface IPay
	{
		void Pay(OrdersInfo orders, PayMentInfo payMentInfo, string returnurl);
	}
}
