/*
 * Handles the TenPay return request: it checks the MD5 signature on the query string, marks the
 * order paid on success and writes a redirect page.
 */
using TalleLor.Utility;
using TalleLor.Model;
using TalleLor.BLL;
namespace TalleLor.Pay.TenPay
{
	public class PayRequest : IPayRequest
	{
		//接受返回

		public void Receive(OrdersInfo orders, PayMentInfo payMentInfo, string returnurl)
		{

			string retstr = "";
			string debuginfo = "";
			// The stored key and merchant account set up the signature check; if the check fails,
			// only a message is written.
			string key = payMentInfo.Keys;
			string partner = payMentInfo.Account;
			//MD5
			Md5Pay md5Pay = new Md5Pay();
			md5Pay.Key = key;
			md5Pay.Bargainor_id = partner;
			if (md5Pay.GetPayValueFromUrl(SitePath.Current.Request.QueryString, out debuginfo))
			{
				//认证签名成功
				if (md5Pay.Pay_Result == 0)
				{
					// Reached only when Pay_Result is 0; for any other value, a failure message is
					// written and the order stays unchanged.
					orders.PaymentStatus = (int)PaymentStatus.GetPaymentOrders;
					orders.OrderState = (int)PaymentStatus.Paymented;
					new Orders().Update(orders);

					//系统的域名间用“/”分隔
					retstr = "<meta content=\"China TENCENT\" name=\"TENCENT_ONLINE_PAYMENT\">\n<script language=\"javascript\">\nwindow.location.href='" + SitePath.GetDomain() + "/" +
						returnurl + "?oid=" + md5Pay.Sp_billno + "&totalmoney=" + md5Pay.Total_fee + "';\n</script>";

					// The script sends the browser to domain/returnurl, with the gateway's bill
					// number as oid and its fee as totalmoney.
					SitePath.Current.Response.Write(retstr);

				}
				else
				{
					SitePath.Current.Response.Write("支付失败" + "errmsg" + "<br/>");
				}
			}
			else
			{
				debuginfo = "认证签名失败";
				SitePath.Current.Response.Write("认证签名失败" + "<br/>");
			}
		}


	}
}
