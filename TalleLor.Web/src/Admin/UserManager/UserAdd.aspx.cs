/*
 * Creates a user, or edits the one named by the userid query parameter. Page_Load reads userid on
 * every request because Save_Click needs it on postback. On first load InitData fills the form and
 * records the user's group, which InitGroup then uses to preselect the group list. Save_Click
 * refuses a new user whose name already exists. Otherwise it fills the loaded or new UserInfo from
 * the form and updates or adds it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Utility;
using TalleLor.Web.Component;
namespace TalleLor.Web.Admin.UserManager
{
    using UserGroup = TalleLor.BLL.UserGroup;
    using UserInfo = TalleLor.Model.UserInfo;
    /// <summary>
    /// Admin_UserManager_UserAdd 的摘要说明
    /// </summary>
    public partial class UserAdd : AdminPage
    {
        #region 变量
        int userId = 0;
        int gid = 0;
        #endregion

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            userId = GetIntPara("userid");

            if (!IsPostBack)
            {
                InitData();
                InitGroup();
            }
        } 
        #endregion    

        #region 初始化数据
        private void InitData()
        {
            // Editing hides VPassWord and adding hides VEditPassWord, so each mode shows only its
            // own password check.
            if (userId > 0)
            {
                VPassWord.Visible = false;
                UserInfo uinfo = new User().GetModel(userId);
                gid = uinfo.GroupId;
                Name.Text = uinfo.Name;
                Email.Text = uinfo.Email;
                RealName.Text = uinfo.RealName;
                Question.Text = uinfo.Question;
                Answer.Text = uinfo.Answer;
                Sex.SelectedIndex = uinfo.Sex;
                Birthday.Text = uinfo.Birthday;
                PostCode.Text = uinfo.PostCode;
                Address.Text = uinfo.Address;
                Phone.Text = uinfo.Phone;
                Mobile.Text = uinfo.Mobile;
                QQ.Text = uinfo.QQ;
            }
            else
            {
                VEditPassWord.Visible = false;
            }
        }
        private void InitGroup()
        {
            UserGroup.InitGroup(gid, GroupId, false);
        }
        #endregion

        #region 用户验证
        /// <summary>
        /// 提交数据后的验证事件：过程，插入SQL，弹出信息...
        /// </summary>
        protected void Save_Click(object sender, EventArgs e)
        {
            User bll = new User();
            // A name lookup that returns UserId 0 means the name is free; this check applies only
            // when adding, because edits pass straight through on userId > 0.
            if (bll.GetModel(Name.Text).UserId == 0 || userId>0)
            {
                // Editing starts from the stored record, so anything not set below, including a
                // password left blank, keeps its saved value.
                UserInfo model = userId>0 ? bll.GetModel(userId) : new UserInfo();

                model.Name = Name.Text;
                model.Email = Email.Text;
                // Only non-empty input replaces the password, which is stored as MD5.Encrypt of
                // the trimmed text; for example, " abc " is passed as "abc".
                if (PassWord.Text != "") model.PassWord = MD5.Encrypt(PassWord.Text.Trim());
                model.GroupId = Convert.ToInt32(GroupId.SelectedValue);
                model.RealName = RealName.Text;
                model.Question = Question.Text;
                model.Answer = Answer.Text;
                model.Sex = Sex.SelectedIndex;
                model.Birthday = Birthday.Text;
                model.PostCode = PostCode.Text;
                model.Address = Address.Text;
                model.Phone = Phone.Text;
                model.Mobile = Mobile.Text;
                model.QQ = QQ.Text;

                if (userId > 0)
                {
                    bll.Update(model);
                    MessageBox.ShowAndRedirect(Page,"用户信息修改成功" ,"UserList.aspx" + Request.Url.Query);
                }
                else
                {
                    bll.Add(model);
                    MessageBox.Show(Page,"用户添加成功!");
                }
            }
            else
            {
                MessageBox.Show(Page, "用户名已存在!");
            }
        } 
        #endregion
    }
}
