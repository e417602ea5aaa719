using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:OrdersItem
    /// </summary>
    public class OrdersItem
    {
        private readonly TalleLor.DAL.OrdersItem dal = new TalleLor.DAL.OrdersItem();

        public IList<OrdersItemInfo> GetListByOrdersId(string orderId)
        {
            return dal.GetListByOrdersId(orderId);
        }
    }
}
