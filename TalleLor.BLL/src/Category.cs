using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:Category (商品分类)
    /// </summary>
    public class Category
    {
        private readonly TalleLor.DAL.Category dal = new TalleLor.DAL.Category();

        /// <summary>
        /// 下级分类 (0 为顶级)
        /// </summary>
        public IList<CategoryInfo> GetListByParentId(int parentId)
        {
            return dal.GetListByParentId(parentId);
        }

        /// <summary>
        /// 整个分类树, 每个分类后紧跟它的下级分类
        /// </summary>
        public IList<CategoryInfo> GetListByOrder()
        {
            IList<CategoryInfo> all = dal.GetList();
            IList<CategoryInfo> list = new List<CategoryInfo>();
            AddChildren(all, 0, list);
            return list;
        }
        private static void AddChildren(IList<CategoryInfo> all, int parentId, IList<CategoryInfo> list)
        {
            foreach (CategoryInfo info in all)
            {
                if (info.ParentId == parentId && info.CategoryId != parentId)
                {
                    list.Add(info);
                    AddChildren(all, info.CategoryId, list);
                }
            }
        }

        public CategoryInfo GetModel(int categoryId)
        {
            return dal.GetModel(categoryId);
        }
        public int Add(CategoryInfo model)
        {
            return dal.Add(model);
        }
        public void Update(CategoryInfo model)
        {
            dal.Update(model);
        }
        /// <summary>
        /// 删除分类及其下级分类
        /// </summary>
        public void Delete(int categoryId)
        {
            dal.Delete(categoryId);
        }
        /// <summary>
        /// 同级中上移("Up")/下移
        /// </summary>
        public void Switch(int categoryId, string type)
        {
            dal.Switch(categoryId, type);
        }

        /// <summary>
        /// 分类链接
        /// </summary>
        private static string GetLink(int categoryId)
        {
            return "category-" + categoryId + "-1.aspx";
        }

        /// <summary>
        /// 当前位置: 首页 &gt; 上级分类 &gt; 分类 (cid 为 0 时只有首页)
        /// </summary>
        public static string GetNavigation(int cid)
        {
            StringBuilder nav = new StringBuilder("<a href=\"/\">首页</a>");
            Category bll = new Category();
            CategoryInfo info = bll.GetModel(cid);
            if (info.CategoryId > 0)
            {
                foreach (string id in info.Path.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    CategoryInfo parent = bll.GetModel(Convert.ToInt32(id));
                    if (parent.CategoryId > 0)
                        nav.Append(" &gt; <a href=\"/" + GetLink(parent.CategoryId) + "\">" + HttpUtility.HtmlEncode(parent.Name) + "</a>");
                }
                nav.Append(" &gt; <a href=\"/" + GetLink(info.CategoryId) + "\">" + HttpUtility.HtmlEncode(info.Name) + "</a>");
            }
            return nav.ToString();
        }

        /// <summary>
        /// 分类下拉列表: 值为分类链接 (~/...), 名称按层级以全角空格缩进
        /// </summary>
        public static void SetDropDownList(DropDownList list)
        {
            foreach (CategoryInfo info in new Category().GetListByOrder())
            {
                string indent = new string('\u3000', info.Depth - 1);
                list.Items.Add(new ListItem(indent + info.Name, "~/" + GetLink(info.CategoryId)));
            }
        }
    }
}
