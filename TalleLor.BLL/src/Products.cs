using System;
using System.Collections.Generic;
using System.Web;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:Products (商品)
    /// </summary>
    public class Products
    {
        private const string RecentlyKey = "TalleLor.Recently";
        private const int RecentlyCount = 10;
        private readonly TalleLor.DAL.Products dal = new TalleLor.DAL.Products();

        public ProductsInfo GetModel(int productId)
        {
            return dal.GetModel(productId);
        }
        /// <summary>
        /// 前台商品列表/搜索, page 从 1 开始
        /// </summary>
        public IList<ProductsInfo> GetList(string key, int page, int pageSize, int categoryId, int productType, ref int count)
        {
            return dal.GetList(key, page, pageSize, categoryId, productType, ref count);
        }
        /// <summary>
        /// 后台商品搜索, page 从 1 开始
        /// </summary>
        public IList<ProductsInfo> GetList(string key, int page, int pageSize, int categoryId, int brandId, int states, out int count)
        {
            count = 0;
            return dal.GetList(key, page, pageSize, categoryId, brandId, states, ref count);
        }
        public IList<ProductsInfo> GetListByCategoryId(int categoryId, int top)
        {
            return dal.GetListByCategoryId(categoryId, top);
        }
        /// <summary>
        /// 新品, 名称截到 titleMaxLength 个字 (0 不截)
        /// </summary>
        public IList<ProductsInfo> GetNew(int num, int titleMaxLength)
        {
            return CutName(dal.GetNew(num), titleMaxLength);
        }
        /// <summary>
        /// 热卖 (按浏览次数)
        /// </summary>
        public IList<ProductsInfo> GetSalesList(int num, int titleMaxLength)
        {
            return CutName(dal.GetSalesList(num), titleMaxLength);
        }
        /// <summary>
        /// 特价
        /// </summary>
        public IList<ProductsInfo> GetSpecialOffer(int num, int titleMaxLength)
        {
            return CutName(dal.GetSpecialOffer(num), titleMaxLength);
        }
        private static IList<ProductsInfo> CutName(IList<ProductsInfo> list, int titleMaxLength)
        {
            if (titleMaxLength > 0)
            {
                foreach (ProductsInfo info in list)
                {
                    if (info.Name.Length > titleMaxLength)
                        info.Name = info.Name.Substring(0, titleMaxLength);
                }
            }
            return list;
        }
        public int Add(ProductsInfo model)
        {
            return dal.Add(model);
        }
        public void Update(ProductsInfo model)
        {
            dal.Update(model);
        }
        /// <summary>
        /// 批量设置某个标记 (如 Shelve, Recommend, Stocks)
        /// </summary>
        public void Update(string productIds, string stateName, int state)
        {
            dal.Update(productIds, stateName, state);
        }
        public void Delete(int productId)
        {
            dal.Delete(productId);
        }
        /// <summary>
        /// 批量删除, productIds 以逗号分隔
        /// </summary>
        public void Delete(string productIds)
        {
            dal.Delete(productIds);
        }

        /// <summary>
        /// 商品链接
        /// </summary>
        public static string GetLink(int productId)
        {
            return "/Product." + productId + ".aspx";
        }

        /// <summary>
        /// 记录最近浏览的商品 (访问者的Session中, 最新的在前)
        /// </summary>
        public static void AddRecently(ProductsInfo info)
        {
            if (info.ProductId == 0)
                return;
            List<int> ids = HttpContext.Current.Session[RecentlyKey] as List<int> ?? new List<int>();
            ids.Remove(info.ProductId);
            ids.Insert(0, info.ProductId);
            if (ids.Count > RecentlyCount)
                ids.RemoveRange(RecentlyCount, ids.Count - RecentlyCount);
            HttpContext.Current.Session[RecentlyKey] = ids;
        }

        /// <summary>
        /// 最近浏览的商品, 最新的在前
        /// </summary>
        public static IList<ProductsInfo> GetRecently()
        {
            IList<ProductsInfo> list = new List<ProductsInfo>();
            List<int> ids = HttpContext.Current.Session[RecentlyKey] as List<int>;
            if (ids == null || ids.Count == 0)
                return list;
            IList<ProductsInfo> found = new TalleLor.DAL.Products().GetShopCartProducts(string.Join(",", ids));
            foreach (int id in ids)
            {
                foreach (ProductsInfo info in found)
                {
                    if (info.ProductId == id)
                        list.Add(info);
                }
            }
            return list;
        }
    }
}
