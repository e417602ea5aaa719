using System;
using System.Web;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:Manager (管理员); 登录的管理员保存在访问者的Session中
    /// </summary>
    public class Manager
    {
        private const string SessionKey = "TalleLor.Manager";
        private readonly TalleLor.DAL.Manager dal = new TalleLor.DAL.Manager();

        public ManagerInfo GetModel(string userName)
        {
            return dal.GetModel(userName);
        }
        public ManagerInfo GetModel(int mid)
        {
            return dal.GetModel(mid);
        }
        public void Update(ManagerInfo model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 当前登录的管理员; 未登录时 Mid 为 0
        /// </summary>
        public static ManagerInfo GetLoginInfo()
        {
            ManagerInfo info = HttpContext.Current.Session[SessionKey] as ManagerInfo;
            return info ?? new ManagerInfo();
        }

        /// <summary>
        /// 记录登录的管理员
        /// </summary>
        public static void SetLoginInfo(ManagerInfo info)
        {
            HttpContext.Current.Session[SessionKey] = info;
        }
    }
}
