using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:Notice
    /// </summary>
    public class Notice
    {
        private readonly TalleLor.DAL.Notice dal = new TalleLor.DAL.Notice();

        public IList<NoticeInfo> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        public IList<NoticeInfo> GetList(int top)
        {
            return dal.GetList(top);
        }
        public NoticeInfo GetModel(int nid)
        {
            return dal.GetModel(nid);
        }
        public int Add(NoticeInfo model)
        {
            return dal.Add(model);
        }
        public void Update(NoticeInfo model)
        {
            dal.Update(model);
        }
        public void Delete(int nid)
        {
            dal.Delete(nid);
        }
    }
}
