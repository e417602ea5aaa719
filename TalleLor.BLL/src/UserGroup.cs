using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:UserGroup (会员组)
    /// </summary>
    public class UserGroup
    {
        private readonly TalleLor.DAL.UserGroup dal = new TalleLor.DAL.UserGroup();

        public IList<UserGroupInfo> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        public UserGroupInfo GetModel(int groupId)
        {
            return dal.GetModel(groupId);
        }
        public int Add(UserGroupInfo model)
        {
            return dal.Add(model);
        }
        public void Update(UserGroupInfo model)
        {
            dal.Update(model);
        }
        public void Delete(int groupId)
        {
            dal.Delete(groupId);
        }
        /// <summary>
        /// 设为默认会员组
        /// </summary>
        public void UpdateByDefault(int groupId)
        {
            dal.UpdateByDefault(groupId);
        }

        /// <summary>
        /// 会员组下拉列表, 带"所有会员组"项 (值 -1)
        /// </summary>
        public static void InitGroup(int selected, DropDownList list)
        {
            InitGroup(selected, list, true);
        }

        /// <summary>
        /// 会员组下拉列表
        /// </summary>
        public static void InitGroup(int selected, DropDownList list, bool addAllItem)
        {
            list.Items.Clear();
            if (addAllItem)
                list.Items.Add(new ListItem("所有会员组", "-1"));
            foreach (UserGroupInfo info in new UserGroup().GetList(""))
            {
                ListItem item = new ListItem(info.Name, info.GroupId.ToString());
                item.Selected = info.GroupId == selected;
                list.Items.Add(item);
            }
        }
    }
}
