using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:Shipping
    /// </summary>
    public class Shipping
    {
        private readonly TalleLor.DAL.Shipping dal = new TalleLor.DAL.Shipping();

        public IList<ShippingInfo> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        public ShippingInfo GetModel(int shippingId)
        {
            return dal.GetModel(shippingId);
        }
        public int Add(ShippingInfo model)
        {
            return dal.Add(model);
        }
        public void Update(ShippingInfo model)
        {
            dal.Update(model);
        }
        public void Delete(int shippingId)
        {
            dal.Delete(shippingId);
        }
    }
}
