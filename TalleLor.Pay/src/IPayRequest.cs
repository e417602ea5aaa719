/*
 * Contract for handling a gateway's payment reply for an order.
 */
using TalleLor.Model;
namespace TalleLor.Pay
{

	public interface IPayRequest
	{
		void Receive(OrdersInfo orders, PayMentInfo payMentInfo, string returnurl);
	}
}
