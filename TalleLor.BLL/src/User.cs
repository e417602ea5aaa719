using System;
using System.Collections.Generic;
using System.Web;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:User (会员); 登录的会员保存在访问者的Session中
    /// </summary>
    public class User
    {
        private const string SessionKey = "TalleLor.User";
        private readonly TalleLor.DAL.User dal = new TalleLor.DAL.User();

        public UserInfo GetModel(int userId)
        {
            return dal.GetModel(userId);
        }
        public UserInfo GetModel(string name)
        {
            return dal.GetModel(name);
        }
        /// <summary>
        /// 新会员未选会员组时归入默认会员组
        /// </summary>
        public int Add(UserInfo model)
        {
            if (model.GroupId == 0)
            {
                foreach (UserGroupInfo group in new UserGroup().GetList(""))
                {
                    if (group.IsDefault)
                        model.GroupId = group.GroupId;
                }
            }
            if (model.JoinDate == DateTime.MinValue)
                model.JoinDate = DateTime.Now;
            if (model.LastLogin == DateTime.MinValue)
                model.LastLogin = model.JoinDate;
            return dal.Add(model);
        }
        public void Update(UserInfo model)
        {
            dal.Update(model);
        }
        public void Delete(int userId)
        {
            dal.Delete(userId);
        }
        /// <summary>
        /// 会员搜索, groupId/state 为 -1 时不限, page 从 1 开始
        /// </summary>
        public IList<UserInfo> GetList(string key, int groupId, int state, int page, int pageSize, out int count)
        {
            count = 0;
            return dal.GetList(key, groupId, state, page, pageSize, ref count);
        }

        /// <summary>
        /// 当前登录的会员; 未登录时 UserId 为 0
        /// </summary>
        public static UserInfo GetLoginInfo()
        {
            UserInfo info = HttpContext.Current.Session[SessionKey] as UserInfo;
            return info ?? new UserInfo();
        }

        /// <summary>
        /// 记录登录的会员
        /// </summary>
        public static void SetLoginInfo(UserInfo info)
        {
            HttpContext.Current.Session[SessionKey] = info;
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        public static void LoginOut()
        {
            HttpContext.Current.Session.Remove(SessionKey);
        }
    }
}
