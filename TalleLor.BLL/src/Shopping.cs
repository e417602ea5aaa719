using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 购物车及结算信息, 保存在访问者的Session中。
    /// 购物车的每一行以 "商品Id|扩展属性" 区分; 价格等商品信息每次从商品表读取。
    /// </summary>
    public class Shopping
    {
        private const string CartKey = "TalleLor.ShopCart";
        private const string AddressKey = "TalleLor.ShopAddress";
        private const string ShippingKey = "TalleLor.ShopShipping";
        private const string PayMentKey = "TalleLor.ShopPayMent";
        private const string OrdersKey = "TalleLor.ShopOrders";
        private static readonly Random random = new Random();

        private static HttpSessionState Session
        {
            get { return HttpContext.Current.Session; }
        }

        /// <summary>
        /// 购物车中的行: 只记商品Id、扩展属性和数量
        /// </summary>
        private static List<ShoppingInfo> Cart
        {
            get
            {
                List<ShoppingInfo> cart = Session[CartKey] as List<ShoppingInfo>;
                if (cart == null)
                {
                    cart = new List<ShoppingInfo>();
                    Session[CartKey] = cart;
                }
                return cart;
            }
        }

        private static ShoppingInfo Find(string key)
        {
            int i = key.IndexOf('|');
            string pid = i < 0 ? key : key.Substring(0, i);
            string extend = i < 0 ? "" : key.Substring(i + 1);
            foreach (ShoppingInfo line in Cart)
            {
                if (line.Productid.ToString() == pid && line.Extend == extend)
                    return line;
            }
            return null;
        }

        /// <summary>
        /// 加入购物车; 同一商品同一扩展属性再次加入时数量累加
        /// </summary>
        public static void Add(int pid, string extend, int num)
        {
            if (num < 1)
                num = 1;
            ShoppingInfo line = Find(pid + "|" + extend);
            if (line == null)
            {
                line = new ShoppingInfo();
                line.Productid = pid;
                line.Extend = extend ?? "";
                Cart.Add(line);
            }
            line.ProductCount += num;
        }

        /// <summary>
        /// 清空购物车
        /// </summary>
        public static void Remove()
        {
            Session.Remove(CartKey);
        }

        /// <summary>
        /// 删除一行, key 为 "商品Id|扩展属性"
        /// </summary>
        public static void Remove(string key)
        {
            ShoppingInfo line = Find(key);
            if (line != null)
                Cart.Remove(line);
        }

        /// <summary>
        /// 修改一行的数量; 0 或负数删除该行, 不是数字时不变
        /// </summary>
        public static void Edit(string key, string count)
        {
            int num;
            ShoppingInfo line = Find(key);
            if (line == null || !int.TryParse(count.Trim(), out num))
                return;
            if (num > 0)
                line.ProductCount = num;
            else
                Cart.Remove(line);
        }

        /// <summary>
        /// 购物车中的商品 (含现价和小计)
        /// </summary>
        public static IList<ShoppingInfo> GetShopCart()
        {
            IList<ShoppingInfo> list = new List<ShoppingInfo>();
            List<ShoppingInfo> cart = Cart;
            if (cart.Count == 0)
                return list;
            List<string> ids = new List<string>();
            foreach (ShoppingInfo line in cart)
                ids.Add(line.Productid.ToString());
            IList<ProductsInfo> products = new TalleLor.DAL.Products().GetShopCartProducts(string.Join(",", ids));
            foreach (ShoppingInfo line in cart)
            {
                foreach (ProductsInfo p in products)
                {
                    if (p.ProductId != line.Productid)
                        continue;
                    ShoppingInfo info = new ShoppingInfo();
                    info.Productid = p.ProductId;
                    info.Name = p.Name;
                    info.Number = p.Number;
                    info.Supplier = p.Supplier;
                    info.ProductCount = line.ProductCount;
                    info.Unit = p.Unit;
                    info.CostPrice = p.CostPrice;
                    info.MarketPrice = p.MarketPrice;
                    info.Saleprice = p.SalePrice;
                    info.Subtotal = p.SalePrice * line.ProductCount;
                    info.Weight = p.Weight;
                    info.Points = p.Point;
                    info.Extend = line.Extend;
                    list.Add(info);
                }
            }
            return list;
        }

        /// <summary>
        /// 购物车中商品的总件数
        /// </summary>
        public static int GetProductCount()
        {
            int count = 0;
            foreach (ShoppingInfo line in GetShopCart())
                count += line.ProductCount;
            return count;
        }

        /// <summary>
        /// 记录收货地址
        /// </summary>
        public static void AddAddress(UserAddressInfo info)
        {
            Session[AddressKey] = info;
        }

        /// <summary>
        /// 收货地址; 未填写时 Name 为 ""
        /// </summary>
        public static UserAddressInfo GetAddress()
        {
            UserAddressInfo info = Session[AddressKey] as UserAddressInfo;
            if (info == null)
            {
                info = new UserAddressInfo();
                info.Name = "";
            }
            return info;
        }

        /// <summary>
        /// 记录配送方式 (只用 ShippingId)
        /// </summary>
        public static void AddShipping(ShippingInfo info)
        {
            Session[ShippingKey] = info.ShippingId;
        }

        /// <summary>
        /// 选定的配送方式 (从配送方式表读取)
        /// </summary>
        public static ShippingInfo GetShipping()
        {
            object id = Session[ShippingKey];
            return new TalleLor.DAL.Shipping().GetModel(id == null ? 0 : (int)id);
        }

        /// <summary>
        /// 记录支付方式 (只用 PayMentid)
        /// </summary>
        public static void AddPayMent(PayMentInfo info)
        {
            Session[PayMentKey] = info.PayMentid;
        }

        /// <summary>
        /// 选定的支付方式 (从支付方式表读取)
        /// </summary>
        public static PayMentInfo GetPayMent()
        {
            object id = Session[PayMentKey];
            return new TalleLor.DAL.PayMent().GetModel(id == null ? 0 : (int)id);
        }

        /// <summary>
        /// 运费: 首重 Weight 以内为 Price, 超出部分每 AddWeight (不足也算) 加 AddPrice
        /// </summary>
        public static decimal GetShippingMoney(ShippingInfo shipping, int weight)
        {
            if (weight <= shipping.Weight || shipping.AddWeight <= 0)
                return shipping.Price;
            int steps = (weight - shipping.Weight + shipping.AddWeight - 1) / shipping.AddWeight;
            return shipping.Price + steps * shipping.AddPrice;
        }

        /// <summary>
        /// 记录确认页算出的订单金额
        /// </summary>
        public static void AddOrdersInfo(OrdersInfo info)
        {
            Session[OrdersKey] = info;
        }

        /// <summary>
        /// 确认页记录的订单 (没有时为新订单)
        /// </summary>
        public static OrdersInfo GetOrdersInfo()
        {
            return Session[OrdersKey] as OrdersInfo ?? new OrdersInfo();
        }

        /// <summary>
        /// 新订单号: 时间 (到毫秒) 加三位随机数
        /// </summary>
        public static string GetOrderId()
        {
            lock (random)
            {
                return DateTime.Now.ToString("yyyyMMddHHmmssfff") + random.Next(100, 1000);
            }
        }
    }
}
