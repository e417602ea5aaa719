using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:ArticleCategory
    /// </summary>
    public class ArticleCategory
    {
        private readonly TalleLor.DAL.ArticleCategory dal = new TalleLor.DAL.ArticleCategory();

        public IList<ArticleCategoryInfo> GetList()
        {
            return dal.GetList();
        }
        public ArticleCategoryInfo GetModel(int cid)
        {
            return dal.GetModel(cid);
        }
        public int Add(ArticleCategoryInfo model)
        {
            if (model.JoinDate == DateTime.MinValue)
                model.JoinDate = DateTime.Now;
            return dal.Add(model);
        }
        public void Update(ArticleCategoryInfo model)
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
