using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:HelpCategory
    /// </summary>
    public class HelpCategory
    {
        private readonly TalleLor.DAL.HelpCategory dal = new TalleLor.DAL.HelpCategory();

        public IList<HelpCategoryInfo> GetList()
        {
            return dal.GetList();
        }
        public HelpCategoryInfo GetModel(int cid)
        {
            return dal.GetModel(cid);
        }
        public int Add(HelpCategoryInfo model)
        {
            if (model.JoinDate == DateTime.MinValue)
                model.JoinDate = DateTime.Now;
            return dal.Add(model);
        }
        public void Update(HelpCategoryInfo model)
        {
            dal.Update(model);
        }
        public void Delete(int cid)
        {
            dal.Delete(cid);
        }
        /// <summary>
        /// 上移("Up")/下移
        /// </summary>
        public void Switch(int cid, string type)
        {
            dal.Switch(cid, type);
        }
    }
}
