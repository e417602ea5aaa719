/*
 * Loads payment gateway definitions from config\pay.config and hands orders to gateway handlers
 * created by reflection. GetModel and GetList both go through LoadXml, which uses a cached list if
 * the cache holds one under the static key. Otherwise LoadXml parses the children of the TalleLor
 * root through InitData. Pay and Receive find the entry for the order's PaymentGateway, create the
 * class named by its PayType or RequestType, and pass it the matching PayMentInfo and receive URL.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using TalleLor.Utility;
using TalleLor.Model;
using TalleLor.Pay;
using TalleLor.BLL;
namespace TalleLor.Pay
{
	public class PayConfig
	{
		static string key = "";

		/// <summary>
		/// 根据Name获取相应对象
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static PayInfo GetModel(string name)
		{
			// When no entry matches, callers get this empty PayInfo rather than null; if names
			// repeat, the first match wins.
			PayInfo payInfo = new PayInfo();
			foreach (PayInfo model in GetList())
			{
				if (model.Name == name)
				{
					payInfo = model;
					break;
				}
			}
			return payInfo;
		}

		/// <summary>
		/// 获得对象集合
		/// </summary>
		/// <returns></returns>
		public static IList<PayInfo> GetList()
		{
			return LoadXml();
		}

		/// <summary>
		/// 读取XML内容并初始化
		/// </summary>
		private static IList<PayInfo> LoadXml()
		{
			IList<PayInfo> userlist = new List<PayInfo>();
			Object objModel = TalleLor.Utility.Cache.GetCache(key);
			if (objModel != null)
			{
				userlist = (IList<PayInfo>)objModel;
			}
			else
			{
				XmlDocument xDoc = new XmlDocument();
				xDoc.Load(SitePath.GetCurrentPath() + "\\config\\pay.config");
				// Every child of the TalleLor root must be an element, because the cast below
				// throws for other node types such as comments.
				XmlNodeList xNodeList = xDoc.SelectSingleNode("TalleLor").ChildNodes;
				foreach (XmlNode xn in xNodeList)
				{
					XmlElement xe = (XmlElement)xn;
					userlist.Add(InitData(xe));
				}
			}
			return userlist;
		}

		/// <summary>
		/// 读出所有配置并加载成对象
		/// </summary>
		/// <param name="xe"></param>
		/// <returns></returns>
		private static PayInfo InitData(XmlElement xe)
		{
			PayInfo p = new PayInfo();
			// Every attribute must exist, or reading Value on the null result throws; boolean
			// attributes must read true or false in any letter case, or Convert.ToBoolean throws.
			p.Name = xe.Attributes["name"].Value;
			p.Description = xe.Attributes["description"].Value;
			p.Url = xe.Attributes["url"].Value;
			p.Logo = xe.Attributes["logo"].Value;

			p.Email = Convert.ToBoolean(xe.Attributes["email"].Value);
			p.Account = Convert.ToBoolean(xe.Attributes["account"].Value);
			p.Keys = Convert.ToBoolean(xe.Attributes["keys"].Value);
			p.SecondKeys = Convert.ToBoolean(xe.Attributes["secondkeys"].Value);
			p.Password = Convert.ToBoolean(xe.Attributes["password"].Value);
			p.Partner = Convert.ToBoolean(xe.Attributes["partner"].Value);
			p.RequestType = xe.Attributes["requesttype"].Value;
			// This attribute is spelled Paytype with a capital P, and XML attribute names are
			// case-sensitive.
			p.PayType = xe.Attributes["Paytype"].Value;
			p.Receiveurl = xe.Attributes["receiveurl"].Value;
			return p;
		}

		/// <summary>
		/// 操作进入第三方支付
		/// 根据第三方充值类型接口
		/// </summary>
		/// <param name="ordersInfo"></param>

		public static void Pay(OrdersInfo ordersInfo)
		{
			PayInfo p = GetModel(ordersInfo.PaymentGateway);
			PayMentInfo p1 = new PayMent().GetModel(ordersInfo.PaymentGateway);
			// Passing true makes an unresolvable name throw; the type needs a public parameterless
			// constructor and must implement IPay, or the cast throws.
			Type type = Type.GetType(p.PayType, true);
			IPay iPay = (IPay)Activator.CreateInstance(type);
			iPay.Pay(ordersInfo, p1, p.Receiveurl);

		}
		/// <summary>
		/// 根据第三方充值类型接口
		/// </summary>
		/// <param name="ordersInfo"></param>
		public static void Receive(OrdersInfo ordersInfo)
		{
			PayInfo p = GetModel(ordersInfo.PaymentGateway);
			PayMentInfo p1 = new PayMent().GetModel(ordersInfo.PaymentGateway);
			Type type = Type.GetType(p.RequestType, true);
			IPayRequest iPayRequest = (IPayRequest)Activator.CreateInstance(type);
			iPayRequest.Receive(ordersInfo, p1, p.Receiveurl);

		}
	}
}
