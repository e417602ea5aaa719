using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:VoteItems
    /// </summary>
    public class VoteItems
    {
        private readonly TalleLor.DAL.VoteItems dal = new TalleLor.DAL.VoteItems();

        public IList<VoteItemsInfo> GetList(int vid)
        {
            return dal.GetList(vid);
        }
        public VoteItemsInfo GetModel(int viId)
        {
            return dal.GetModel(viId);
        }
        public int Add(VoteItemsInfo model)
        {
            return dal.Add(model);
        }
        public void Update(VoteItemsInfo model)
        {
            dal.Update(model);
        }
        public void Delete(int viId)
        {
            dal.Delete(viId);
        }
        /// <summary>
        /// 删除某投票的所有选项
        /// </summary>
        public void DeleteByParentId(int vid)
        {
            dal.DeleteByParentId(vid);
        }
    }
}
