/*
 * Holds one navigation entry: name, URL, open type, hidden flag and sort order, loaded from the
 * NID, NName, Nurl, ntype, Hidden and Orders columns. The ID constructor fetches a single row from
 * the provider and copies it into fields; other instances are filled through the setters before
 * Insert. Insert, Update, Delete and SwitchNavigation each hand the object or its ID to the
 * provider and return its bool result unchanged.
 */
using System;
using System.Data;
using TalleLor.Components.Utility;

namespace TalleLor.Components.Business
{
    /// <summary>
    /// 导航类
    /// </summary>
    public class Navigation : DbBaseClass
    {
        int id = 0;
        string nname = "";
        string nurl = "";
        /// <summary>
        /// A new entry starts with Type false and Hidden true until the caller sets them.
        /// </summary>
        bool ntype = false;
        bool hidden = true;
        int orders = 0;

        /// <summary>
        /// 初始化
        /// </summary>
        public Navigation() { }

        /// <summary>
        /// 根据ID初始化
        /// </summary>
        /// <param name="id"></param>
        public Navigation(int id)
        {
            // Kept when the provider returns no row, since InitData then only sets haveError.
            this.id = id;
            InitData(Provider.GetNavigation(id));
        }

        /// <summary>
        /// 获取导航
        /// </summary>
        /// <returns></returns>
        public DataTable GetNavigations()
        {
            // The overload without an ID returns the whole navigation table.
            return Provider.GetNavigation();
        }

        /// <summary>
        /// 变更状态
        /// </summary>
        /// <param name="commandName">操作命令名称</param>
        /// <returns></returns>
        public bool SwitchNavigation(string commandName)
        {
            // Sends the whole object together with the command name; the provider decides what
            // each command changes in the row.
            return Provider.SwitchNavigation(this, commandName);
        }

        /// <summary>
        /// 添加导航
        /// </summary>
        /// <returns></returns>
        public bool Insert()
        {
            return Provider.NavigationInsert(this);
        }

        /// <summary>
        /// 更新导航
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            return Provider.NavigationUpdate(this);
        }

        /// <summary>
        /// 删除导航
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // Deletes by the ID property, so the ID must come from the ID constructor or the
            // setter.
            return Provider.NavigationDelete(ID);
        }

        private void InitData(DataRow dr)
        {
            if (dr != null)
            {
                id = Convert.ToInt32(dr["NID"]);
                nname = dr["NName"].ToString();
                nurl = dr["Nurl"].ToString();
                // Convert.ToBoolean throws on DBNull, so the ntype and Hidden columns must hold
                // values.
                ntype = Convert.ToBoolean(dr["ntype"]);
                hidden = Convert.ToBoolean(dr["Hidden"]);
                orders = Convert.ToInt32(dr["Orders"]);
            }
            else haveError = true;
        }

        /// <summary>
        /// 获取或设置导航的ID
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// 获取或设置导航的名称
        /// </summary>
        public string Name
        {
            get { return nname; }
            set { nname = value; }
        }
        /// <summary>
        /// 获取或设置导航的路径
        /// </summary>
        public string Url
        {
            get { return nurl; }
            set { nurl = value; }
        }
        /// <summary>
        /// 获取或设置导航的窗口打开方式
        /// </summary>
        public bool Type
        {
            get { return ntype; }
            set { ntype = value; }
        }
        /// <summary>
        /// 获取或设置导航是否显示
        /// </summary>
        public bool Hidden
        {
            get { return hidden; }
            set { hidden = value; }
        }
        /// <summary>
        /// 获取或设置排序编号
        /// </summary>
        public int Orders
        {
            get { return orders; }
            set { orders = value; }
        }
    }
}
