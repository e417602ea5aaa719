using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:Orders (订单)
    /// </summary>
    public class Orders
    {
        private static readonly string[] OrderStates = { "未确认", "已确认", "已付款", "已取消" };
        private static readonly string[] PayStates = { "未付款", "已付款" };

        private readonly TalleLor.DAL.Orders dal = new TalleLor.DAL.Orders();

        /// <summary>
        /// 保存订单及购物车中的商品
        /// </summary>
        public void Add(OrdersInfo model, IList<ShoppingInfo> shoppingInfo)
        {
            dal.Add(model, shoppingInfo);
        }
        public void Update(OrdersInfo model)
        {
            dal.Update(model);
        }
        public OrdersInfo GetModel(string orderId)
        {
            return dal.GetModel(orderId);
        }
        /// <summary>
        /// 后台订单搜索, orderState/payState 为 -1 时不限, page 从 1 开始
        /// </summary>
        public IList<OrdersInfo> GetList(string key, int orderState, int payState, int page, int pageSize, ref int count)
        {
            return dal.GetList(key, orderState, payState, page, pageSize, ref count);
        }
        /// <summary>
        /// 会员的订单, page 从 1 开始
        /// </summary>
        public IList<OrdersInfo> GetListByUserId(int userId, int page, int pageSize, ref int count)
        {
            return dal.GetListByUserId(userId, page, pageSize, ref count);
        }

        /// <summary>
        /// 订单状态名称 (0 未确认, 1 已确认, 2 已付款, 3 已取消)
        /// </summary>
        public static string GetOrderState(int state)
        {
            return state >= 0 && state < OrderStates.Length ? OrderStates[state] : "";
        }

        /// <summary>
        /// 支付状态名称 (0 未付款, 1 已付款)
        /// </summary>
        public static string GetPayState(int state)
        {
            return state >= 0 && state < PayStates.Length ? PayStates[state] : "";
        }
    }
}
