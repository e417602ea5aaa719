using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:Nav
    /// </summary>
    public class Nav
    {
        private readonly TalleLor.DAL.Nav dal = new TalleLor.DAL.Nav();

        public IList<NavInfo> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 前台显示的导航
        /// </summary>
        public IList<NavInfo> GetNav()
        {
            return dal.GetNav();
        }
        public NavInfo GetModel(int id)
        {
            return dal.GetModel(id);
        }
        public int Add(NavInfo model)
        {
            return dal.Add(model);
        }
        public void Update(NavInfo model)
        {
            dal.Update(model);
        }
        public void Delete(int id)
        {
            dal.Delete(id);
        }
    }
}
