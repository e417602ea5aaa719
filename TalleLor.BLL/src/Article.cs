using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:Article (资讯)
    /// </summary>
    public class Article
    {
        private readonly TalleLor.DAL.Article dal = new TalleLor.DAL.Article();

        public int Add(ArticleInfo model)
        {
            if (model.JoinDate == DateTime.MinValue)
                model.JoinDate = DateTime.Now;
            return dal.Add(model);
        }
        public void Update(ArticleInfo model)
        {
            dal.Update(model);
        }
        public ArticleInfo GetModel(int aid)
        {
            return dal.GetModel(aid);
        }
        /// <summary>
        /// 上一篇(true)/下一篇(false)
        /// </summary>
        public ArticleInfo GetNext(int aid, bool next)
        {
            return dal.GetNext(aid, next);
        }
        public IList<ArticleInfo> GetList(int top)
        {
            return dal.GetList(top);
        }
        /// <summary>
        /// 分页列表, page 从 0 开始
        /// </summary>
        public IList<ArticleInfo> GetList(string key, int cid, int pageSize, int page, ref int count)
        {
            return dal.GetList(key, cid, pageSize, page, ref count);
        }

        /// <summary>
        /// 资讯链接
        /// </summary>
        public static string GetLink(int aid)
        {
            return "/Article." + aid + ".aspx";
        }
        /// <summary>
        /// 资讯分类的分页链接, {0} 为页码
        /// </summary>
        public static string GetPageLink(int cid)
        {
            return "/Articles." + cid + ".{0}.aspx";
        }
    }
}
