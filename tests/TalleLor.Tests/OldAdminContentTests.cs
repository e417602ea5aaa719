using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.Configs;
using TalleLor.Components.Utility;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// The jobs of the older admin's member, content and system screens (issue 17), through the business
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

            SiteMessage msg = new SiteMessage();
            foreach (DataRow dr in new UserGroup(id).Users.Rows)
            {
                msg.ParentID = 0;
                msg.RecipientUserID = Convert.ToInt32(dr["UserID"]);
                msg.SenderUserID = -1;
                msg.Subject = subject;
                msg.Content = "hello";
                msg.Insert();
            }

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
        // test mail with them; the mail reaches a local aiosmtpd.
        [Fact]
        public void EmailSettingsTestMailReachesTheSmtpServer()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            OtherConfig oc = new OtherConfig();
            oc.SmtpServer = "127.0.0.1:" + port;
            // a blank account sends without AUTH LOGIN, which aiosmtpd refuses without TLS
            oc.SmtpAccount = "";
            oc.SmtpPassword = "";
            oc.Update();

            var psi = new ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:" + port)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            using (Process smtp = Process.Start(psi))
            {
                try
                {
                    var output = new StringBuilder();
                    smtp.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                    smtp.BeginOutputReadLine();
                    for (int i = 0; i < 50; i++)
                    {
                        try { using (new TcpClient("127.0.0.1", port)) break; }
                        catch (SocketException) { Thread.Sleep(100); }
                    }

                    OtherConfig saved = new OtherConfig();
                    CyvoriaMail jmail = new CyvoriaMail();
                    jmail.From = saved.SmtpAccount;
                    jmail.FromName = "邮件测试";
                    jmail.AddRecipient("owner@localhost");
                    jmail.RecipientName = "极速网店邮件测试";
                    jmail.Subject = "极速网店邮件测试";
                    jmail.Body = "您好:收到此邮件,说明您的极速网店邮件设置没有问题,您的用户完全可以收到您发送的邮件!";
                    jmail.IsHtml = false;
                    jmail.SmtpServerUserName = saved.SmtpAccount;
                    jmail.SmtpServerPassword = saved.SmtpPassword;
                    jmail.SmtpServer = saved.SmtpServer;
                    Assert.True(jmail.Send(), jmail.ErrorMessage);

                    for (int i = 0; i < 50 && !output.ToString().Contains("END MESSAGE"); i++)
                        Thread.Sleep(100);
                    string message;
                    lock (output) message = output.ToString();
                    Assert.Contains("owner@localhost", message);
                }
                finally
                {
                    smtp.Kill();
                }
            }
        }

        // System: AdminData.aspx copies the Access file into the backup folder; AdminRestoreData.aspx lists
        // the backups and copies one back over the shop's file, so rows added after the backup are gone.
        [Fact]
        public void AccessBackupRestoresTheShopAsItWas()
        {
            string kept = Name("kept-"), later = Name("later-");
            Bulletin b = new Bulletin();
            b.Title = kept;
            b.JoinDate = DateTime.Now;
            b.Insert();

            string backupName = Name("backup-");
            if (!Directory.Exists(Utils.DataBaseBackUpPath))
                SFile.CreateDirectory(Utils.DataBaseBackUpPath);
            string backup = Utils.DataBaseBackUpPath + backupName + ".config";
            File.Copy(Utils.DataBasePath, backup, true);
            Assert.Contains(new DirectoryInfo(Utils.DataBaseBackUpPath).GetFiles().Select(f => f.Name), n => n == backupName + ".config");

            b = new Bulletin();
            b.Title = later;
            b.JoinDate = DateTime.Now;
            b.Insert();

            Utils.CloseShopDataBase();
            File.Copy(backup, Utils.DataBasePath, true);

            string[] titles = new Bulletin().GetBulletinsForTable().Rows.Cast<DataRow>().Select(r => r["BulletinTitle"].ToString()).ToArray();
            Assert.Contains(kept, titles);
            Assert.DoesNotContain(later, titles);
            File.Delete(backup);
        }
    }
}
