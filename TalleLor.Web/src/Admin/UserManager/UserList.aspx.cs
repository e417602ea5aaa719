/*
 * Shows a paged list of users filtered by group, state and search key, with toggle, delete and
 * edit actions on each row. The filters travel in the query string, so the pager and edit links
 * carry them. On the first request the page number and filters come from the query and preselect
 * the lists. InitData then reads the filters back from the controls, builds a group-name lookup
 * and binds one page. Row commands change data and call InitData again to rebind.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TalleLor.Model;
using TalleLor.BLL;
using TalleLor.Web.Component;
using System.Collections;


namespace TalleLor.Web.Admin.UserManager
{
    using UserGroup = TalleLor.BLL.UserGroup;
    using UserInfo = TalleLor.Model.UserInfo;
    public partial class UserList : AdminPage
    {
        /// <summary>
        /// Set only on the first request, so on postbacks it stays 0 and InitData binds the first
        /// page.
        /// </summary>
        int page = 0;
        // 分页及编辑页面的URL模板
        string pageUrl = "UserList.aspx?page={0}&GroupId={1}&userState={2}&searchKey={3}";
        /// <summary>
        /// Same as pageUrl, with the user's id as the fifth placeholder.
        /// </summary>
        string editUrl = "UserAdd.aspx?page={0}&GroupId={1}&userState={2}&searchKey={3}&userId={4}";
        int us = 0;
        int gid = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                page = GetIntPara("page");
                InitGroup();
                InitUserState();
                InitData();
            }
        }
        /// <summary>
        /// 状态装载
        /// </summary>
        void InitUserState()
        {
            // If no item matches, none is flagged and the list keeps its default selection.
            us = GetIntPara("userState");
            foreach (ListItem li in UserState.Items)
            {
                if (Convert.ToInt32(li.Value) == us)
                {
                    li.Selected = true;
                    break;
                }
            }
        }
        /// <summary>
        /// 装载用户分组
        /// </summary>
        void InitGroup()
        {
            gid = GetIntPara("GroupId");
            UserGroup.InitGroup(gid, GroupId);
        }
        /// <summary>
        /// 装载数据
        /// </summary>
        void InitData()
        {
            // The filters come from the controls, not the query, so a Search postback uses the
            // current selections.
            us = Convert.ToInt32(UserState.SelectedValue);
            gid = Convert.ToInt32(GroupId.SelectedValue);
            // On postbacks the textbox keeps the posted text instead.
            if (!IsPostBack) Searchkey.Text = GetStringPara("Searchkey");
            // Rebuilt on each bind because fields do not survive requests. PageUser_RowDataBound
            // reads it, so it must exist before DataBind.
            ht = new Hashtable();
            IList<UserGroupInfo> list = new UserGroup().GetList("");
            foreach (UserGroupInfo info in list)
            {
                ht[info.GroupId] = info.Name;
            }
            int recordCount = 0;
            PageUser.DataSource = new BLL.User().GetList(Searchkey.Text, gid, us, page, PageUser.PageSize, out recordCount);
            // "{0}" is passed through so the pager can fill in page numbers. With gid 2, us 1 and
            // key "a b", the template becomes
            // UserList.aspx?page={0}&GroupId=2&userState=1&searchKey=a+b.
            PageUser.Pagination(recordCount, page, string.Format(pageUrl, "{0}", gid, us, Server.UrlEncode(Searchkey.Text)));
            PageUser.DataBind();
        }
        Hashtable ht;
        UserInfo userInfo;
        /// <summary>
        /// 行数据绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PageUser_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (CheckItemType(e))
            {
                userInfo = (UserInfo)e.Row.DataItem;
                // A group id missing from the lookup shows a deleted-group label.
                if (ht.ContainsKey(userInfo.GroupId))
                {
                    SetLitreal(e, "UserGroup", ht[userInfo.GroupId].ToString());
                }
                else
                {
                    SetLitreal(e, "UserGroup", "该组已删除");
                }
                TalleLor.Controls.StatePic State = (TalleLor.Controls.StatePic)e.Row.FindControl("State");
                // State 0 maps to true and every other value maps to false.
                State.State = userInfo.State == 0 ? true : false;
                // 设置命令按钮的事件参数
                SetLinkButton(e, "Del", "Del", userInfo.UserId.ToString());
                // 编辑连接修改URL地址(增加userId参数)
                SetHyperLink(e, "Edit", string.Format(editUrl, page, gid, us, Server.UrlEncode(Searchkey.Text), userInfo.UserId));
            }
        }
        BLL.User user;
        /// <summary>
        /// 行命令事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PageUser_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            user = new BLL.User();
            // 判断命令名称
            switch (e.CommandName)
            {
                // 启用/禁用
                case "State":
                    userInfo = user.GetModel(Convert.ToInt32(e.CommandArgument));
                    // Toggles between 0 and 1, and any nonzero state becomes 0.
                    userInfo.State = userInfo.State == 0 ? 1 : 0;
                    user.Update(userInfo);
                    break;
                // 删除
                case "Del":
                    user.Delete(Convert.ToInt32(e.CommandArgument));
                    break;
            }
            InitData();
        }
        protected void Search_Click(object sender, EventArgs e)
        {
            InitData();
        }
    }
}
