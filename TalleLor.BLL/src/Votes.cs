using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:Votes
    /// </summary>
    public class Votes
    {
        private readonly TalleLor.DAL.Votes dal = new TalleLor.DAL.Votes();

        public IList<VotesInfo> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        public VotesInfo GetModel(int vid)
        {
            return dal.GetModel(vid);
        }
        public int Add(VotesInfo model)
        {
            if (model.JoinDate == DateTime.MinValue)
                model.JoinDate = DateTime.Now;
            return dal.Add(model);
        }
        public void Update(VotesInfo model)
        {
            dal.Update(model);
        }
        public void Delete(int vid)
        {
            dal.Delete(vid);
        }
        /// <summary>
        /// 最大的投票Id (刚添加的投票)
        /// </summary>
        public int Max()
        {
            return dal.Max();
        }
    }
}
