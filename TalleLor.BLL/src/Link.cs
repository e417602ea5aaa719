using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:Link
    /// </summary>
    public class Link
    {
        private readonly TalleLor.DAL.Link dal = new TalleLor.DAL.Link();

        public IList<LinkInfo> GetList()
        {
            return dal.GetList();
        }
        public LinkInfo GetModel(int lid)
        {
            return dal.GetModel(lid);
        }
        public int Add(LinkInfo model)
        {
            if (model.JoinDate == DateTime.MinValue)
                model.JoinDate = DateTime.Now;
            return dal.Add(model);
        }
        public void Update(LinkInfo model)
        {
            dal.Update(model);
        }
        public void Delete(int lid)
        {
            dal.Delete(lid);
        }
        /// <summary>
        /// 上移("Up")/下移
        /// </summary>
        public void Switch(int lid, string type)
        {
            dal.Switch(lid, type);
        }
    }
}
