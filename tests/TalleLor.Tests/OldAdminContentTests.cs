using System;
using System.Data;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.Components.Business;
using TalleLor.Controls;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// The jobs of the older admin's member, content and system screens, through the business
    /// classes those screens call, on the Access path. The screens themselves stand behind the licence gate.
    /// </summary>
    public class OldAdminContentTests
    {
        public OldAdminContentTests()
        {
            AccessShop.Ensure();
        }

        static string Name(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        static User NewMember(int groupID)
        {
            User u = new User();
            u.Email = Name("m") + "@example.com";
            u.GroupID = groupID;
            u.JoinDate = DateTime.Now;
            u.Insert();
            return new User(u.Email);
        }

        // Members: UserGroup.aspx?op=1 (AddUserGroup) adds a group; AdminUser.aspx (ViewGroupMembers) lists
        // the groups in its drop-down and, for ?groupID=, the members of that group.
        [Fact]
        public void GroupAddedAsAddUserGroupDoesIsListedWithItsMembers()
        {
            string name = Name("group-");
            UserGroup ug = new UserGroup();
            ug.Name = name;
            ug.Description = "test group";
            ug.Setting.GoodsDiscount = 95F;
            ug.Setting.MoneySetting = 1;
            ug.Setting.JifenSetting = 2;
            ug.JifenLimit = 100;
            ug.ShoppingMoney = 500;
            Assert.False(new UserGroup().CheckUserGroup(name));
            ug.Insert();
            Assert.True(new UserGroup().CheckUserGroup(name));

            DropDownList ddl = new DropDownList();
            new UserGroup().InitUserGroupDDL(ddl);
            ListItem item = ddl.Items.Cast<ListItem>().Single(i => i.Text == name);
            int id = Convert.ToInt32(item.Value);
            UserGroup saved = new UserGroup(id);
            Assert.Equal(95F, saved.Setting.GoodsDiscount);
            Assert.Equal(100, saved.JifenLimit);

            User member = NewMember(id);
            DataTable members = new UserGroup(id).Users;
            Assert.Equal(new[] { member.Email }, members.Rows.Cast<DataRow>().Select(r => r["Email"].ToString()).ToArray());
        }

        // Members: AdminSiteMessage.aspx (SendSiteMessage) with "send to group" gives every member of the
        // group a message from the shop (sender -1), which the member's inbox lists.
        [Fact]
        public void SiteMessageSentToAGroupReachesEachMember()
        {
            string name = Name("msg-group-");
            UserGroup ug = new UserGroup();
            ug.Name = name;
            ug.Insert();
            int id = new UserGroup(name).ID;
            User a = NewMember(id), b = NewMember(id);
            string subject = Name("subject-");
            DropDownList groups = new DropDownList();
            new UserGroup().InitUserGroupDDL(groups);
            groups.SelectedValue = id.ToString();

            BllTests.Visit("http://127.0.0.1/Admin/AdminSiteMessage.aspx");
            Screen.Call(Screen.With(new TalleLor.Web.Admin.Ascx.SendSiteMessage(), "isSendAll", new CheckBox { Checked = true }, "userGroupList", groups,
                "Subject", new TextBox { Text = subject }, "Content", new HtmlEditor { Text = "hello" }), "Send_Click", null, EventArgs.Empty);

            foreach (User u in new[] { a, b })
            {
                DataTable inbox = new SiteMessage().GetUserRecivedSiteMessage(u.ID);
                Assert.Contains(inbox.Rows.Cast<DataRow>(), r => r["Subject"].ToString() == subject);
            }
        }

        // Content: AddBulletin.aspx saves a bulletin; AdminBulletin.aspx lists it; ?id= reads it back.
        [Fact]
        public void BulletinSavedAsAddBulletinDoesIsListedAndReadBack()
        {
            string title = Name("bulletin-");
            Bulletin bulletin = new Bulletin();
            bulletin.Title = title;
            bulletin.Content = "<p>opening hours</p>";
            bulletin.JoinDate = DateTime.Now;
            bulletin.Insert();

            DataRow row = new Bulletin().GetBulletinsForTable().Rows.Cast<DataRow>().Single(r => r["BulletinTitle"].ToString() == title);
            Bulletin saved = new Bulletin(Convert.ToInt32(row["BulletinID"]));
            Assert.Equal(title, saved.Title);
            Assert.Equal("<p>opening hours</p>", saved.Content);
        }

        // Content: Reply.aspx (the reply link of AdminLeaveWord) stores the reply; the list's "replied"
        // filter (state 1) then finds the leave word and the "unreplied" one (state 2) no longer does.
        [Fact]
        public void LeaveWordRepliedAsReplyDoesMovesToTheRepliedList()
        {
            string nick = Name("guest-");
            Board word = new Board();
            word.NickName = nick;
            word.Email = nick + "@example.com";
            word.Content = "when do you ship?";
            word.LeaveDate = DateTime.Now;
            word.Insert();
            Func<string, bool> listed = state =>
            {
                Board search = new Board();
                search.State = state;
                search.Keywords = nick;
                DataTable found = search.SearchLeaveWord();
                return found != null && found.Rows.Count == 1;
            };
            Assert.True(listed("2"));
            int id = Convert.ToInt32(new Board().GetLeaveWords().Rows.Cast<DataRow>().Single(r => r["NickName"].ToString() == nick)["LeaveID"]);

            Board board = new Board(id);
            board.ReplyContent = "tomorrow";
            board.IsReply = true;
            board.ReplyDate = DateTime.Now;
            board.Update();

            Assert.True(listed("1"));
            Assert.False(listed("2"));
            Assert.Equal("tomorrow", new Board(id).ReplyContent);
        }

        // Content: ResearchItem.aspx?op=1 (AddResearchItem) adds items to a survey; ResearchItem.aspx?ResearchID=
        // (ViewResearchItems) lists that survey's items and no other's.
        [Fact]
        public void SurveyItemsAreListedUnderTheirSurvey()
        {
            Research survey = new Research();
            survey.Name = Name("survey-");
            survey.Content = "which colour?";
            survey.JoinDate = DateTime.Now;
            survey.Insert();
            int id = Convert.ToInt32(survey.GetAllResearch().Rows.Cast<DataRow>().Single(r => r["Name"].ToString() == survey.Name)["ID"]);
            foreach (string colour in new[] { "red", "blue" })
            {
                ResearchItem item = new ResearchItem();
                item.ResearchID = id;
                item.Content = colour;
                item.IsShow = true;
                item.Insert();
            }

            DataTable items = new Research(id).GetResearchItems();

            Assert.Equal(new[] { "blue", "red" }, items.Rows.Cast<DataRow>().Select(r => r["Content"].ToString()).OrderBy(c => c).ToArray());
            Assert.Equal(2, new Research(id).GetResearchItemCount());
        }

        // System: AdminEmail.aspx?op=2 (EmailSetting) saves the SMTP settings, reads them back and sends its
        // test mail with them to the address typed; the mail reaches a local aiosmtpd.
        [Fact]
        public void EmailSettingsTestMailReachesTheSmtpServer()
        {
            int port = FreshSite.FreePort();
            BllTests.Visit("http://127.0.0.1/Admin/AdminEmail.aspx", "op=2");
            // a blank account sends without AUTH LOGIN, which aiosmtpd refuses without TLS
            var screen = Screen.With(new TalleLor.Web.Admin.Ascx.EmailSetting(), "SmtpServer", new HtmlInputText { Value = "127.0.0.1:" + port },
                "SmtpAcount", new HtmlInputText(), "SmtpPassword", new HtmlInputPassword(), "emailDefault", new RadioButton { Checked = true },
                "EmailTest", new TextBox { Text = "owner@localhost" }, "ErrorMessage", new Label(), "test", new TextBox());

            string mail = FreshSite.Smtp(port, () => Screen.Call(screen, "TestEmail_Click", null, EventArgs.Empty));

            Assert.Equal("邮件已发送成功，请到您的信箱里查收！", ((Label)Screen.Get(screen, "ErrorMessage")).Text);
            Assert.Contains("owner@localhost", mail);
        }

        // System: AdminData.aspx backs the Access file up under the name typed; AdminRestoreData.aspx lists the
        // backups and restores one over the shop's file, so rows added after the backup are gone, or deletes one.
        [Fact]
        public void AccessBackupRestoresTheShopAsItWas()
        {
            string kept = Name("kept-"), later = Name("later-"), backup = Name("backup-");
            Bulletin b = new Bulletin();
            b.Title = kept;
            b.JoinDate = DateTime.Now;
            b.Insert();
            BllTests.Visit("http://127.0.0.1/Admin/AdminData.aspx");
            var data = Screen.With(new TalleLor.Web.Admin.AdminData(), "BackUpUrl", new TextBox { Text = backup }, "error", new Label());
            Screen.Call(data, "BackUp_Click", null, EventArgs.Empty);
            Assert.Equal("数据库备份成功！", ((Label)Screen.Get(data, "error")).Text);

            b = new Bulletin();
            b.Title = later;
            b.JoinDate = DateTime.Now;
            b.Insert();

            var restore = Screen.With(new TalleLor.Web.Admin.AdminRestoreData(), "ListData", new DataGrid());
            Screen.Call(restore, "LoadData");
            DataGrid list = (DataGrid)Screen.Get(restore, "ListData");
            Action<string> press = command => Screen.Call(restore, "ListData_ItemCommand", list, new DataGridCommandEventArgs(
                list.Items[list.DataKeys.Cast<object>().ToList().IndexOf(backup + ".config")], list, new CommandEventArgs(command, null)));
            press("Restore");

            string[] titles = new Bulletin().GetBulletinsForTable().Rows.Cast<DataRow>().Select(r => r["BulletinTitle"].ToString()).ToArray();
            Assert.Contains(kept, titles);
            Assert.DoesNotContain(later, titles);
            press("Del");
            Assert.DoesNotContain(backup + ".config", list.DataKeys.Cast<object>());
        }
    }
}
