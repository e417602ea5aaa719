using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:PayMent
    /// </summary>
    public class PayMent
    {
        private readonly TalleLor.DAL.PayMent dal = new TalleLor.DAL.PayMent();

        public IList<PayMentInfo> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        public PayMentInfo GetModel(int payMentId)
        {
            return dal.GetModel(payMentId);
        }
        /// <summary>
        /// 根据支付接口名称 (pay.config 的 name)
        /// </summary>
        public PayMentInfo GetModel(string gateway)
        {
            return dal.GetModel(gateway);
        }
        public int Add(PayMentInfo model)
        {
            return dal.Add(model);
        }
        public void Update(PayMentInfo model)
        {
            dal.Update(model);
        }
        public void Delete(int payMentId)
        {
            dal.Delete(payMentId);
        }
    }
}
