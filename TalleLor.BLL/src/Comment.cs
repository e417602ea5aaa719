using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:Comment
    /// </summary>
    public class Comment
    {
        private readonly TalleLor.DAL.Comment dal = new TalleLor.DAL.Comment();

        public IList<CommentInfo> GetListByProduct(int productId)
        {
            return dal.GetListByProduct(productId);
        }
        public IList<CommentInfo> GetListByTop(int top)
        {
            return dal.GetListByTop(top);
        }
        /// <summary>
        /// 后台评论搜索, page 从 1 开始
        /// </summary>
        public IList<CommentInfo> GetListSearch(string productName, string productNumber, int categoryId, int brandId, int page, int pageSize, ref int count)
        {
            return dal.GetListSearch(productName, productNumber, categoryId, brandId, page, pageSize, ref count);
        }
        public CommentInfo GetModel(int commentId)
        {
            return dal.GetModel(commentId);
        }
        public int Add(CommentInfo model)
        {
            if (model.JoinDate == DateTime.MinValue)
                model.JoinDate = DateTime.Now;
            return dal.Add(model);
        }
        public void Update(CommentInfo model)
        {
            dal.Update(model);
        }
        public void Delete(int commentId)
        {
            dal.Delete(commentId);
        }
    }
}
