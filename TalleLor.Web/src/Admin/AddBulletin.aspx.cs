/*
 * Admin page that creates a new bulletin or edits an existing one, chosen by the "id" query-string
 * value. OnInit wires the save handler and then runs the permission check. On the first request
 * the page fills the title box and rich-text editor from the stored bulletin and sets the editor's
 * toolbars and size. Every request registers a script that focuses the title box. Saving builds or
 * reloads a Bulletin, copies the form into it, stamps the current time, inserts or updates it
 * depending on whether "id" is present, then shows a message and redirects to the bulletin list.
 */
namespace TalleLor.Web.Admin
{
    using TalleLor.Components.Business;
    using TalleLor.Components.Utility;
    using TalleLor.Components.WebBase;
    using TalleLor.Controls;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class AddBulletin : CalveLiaAdminPage
    {
        protected HtmlForm Form1;
        protected TextBox BulletinTitle;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected HtmlEditor BulletinContent;
        protected Button Save;

        /// <summary>
        /// Hides five editor toolbars and fixes the editor at 600 by 250. It is called only on the
        /// first request, not on postbacks.
        /// </summary>
        private void InitAttribute()
        {
            this.BulletinContent.OptionBar = false;
            this.BulletinContent.TableBar = false;
            this.BulletinContent.OtherOptionBar = false;
            this.BulletinContent.FormBar = false;
            this.BulletinContent.SpecialCharBar = false;
            this.BulletinContent.Height = 250;
            this.BulletinContent.Width = 600;
        }

        private void InitializeComponent()
        {
            this.Save.Click += new EventHandler(this.Save_Click);
        }

        /// <summary>
        /// Uses the base page's CheckAuth with the SendBulletin authority, so what happens when the
        /// admin lacks it is decided there.
        /// </summary>
        private void IsHaveAuth()
        {
            base.CheckAuth(AuthorityName.SendBulletin);
        }

        private void LoadData()
        {
            // The single & evaluates both tests. Only an id parameter that is present and not
            // empty puts the page into edit mode. Convert.ToInt32 throws a FormatException on a
            // non-numeric id.
            if ((base.Request.QueryString["id"] != null) & (base.Request.QueryString["id"] != ""))
            {
                Bulletin bulletin = new Bulletin(Convert.ToInt32(base.Request.QueryString["id"]));
                this.BulletinTitle.Text = bulletin.Title;
                this.BulletinContent.Text = bulletin.Content;
                // Changing the caption marks the page as editing rather than adding.
                this.Save.Text = "保存修改";
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // The Click handler is attached before base.OnInit runs, and the authority check runs
            // after it.
            this.InitializeComponent();
            base.OnInit(e);
            this.IsHaveAuth();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.BulletinContent.StyleID = "styleID";
            if (!base.IsPostBack)
            {
                this.LoadData();
                this.InitAttribute();
            }
            // This is registered on every request, postbacks included. It addresses the box
            // through document.forms(0) and the control's ClientID.
            this.RegisterStartupScript("focus", "<script>document.forms(0)." + this.BulletinTitle.ClientID + ".focus();</script>");
        }

        private void Save_Click(object sender, EventArgs e)
        {
            Bulletin bulletin;
            // Only a missing id parameter means a new bulletin. Any value that is present is
            // parsed as the record number.
            if (base.Request.QueryString["id"] == null)
            {
                bulletin = new Bulletin();
            }
            else
            {
                bulletin = new Bulletin(Convert.ToInt32(base.Request.QueryString["id"]));
            }
            bulletin.Title = this.BulletinTitle.Text;
            bulletin.Content = this.BulletinContent.Text;
            // JoinDate is reset to the current time on edits as well as on inserts.
            bulletin.JoinDate = DateTime.Now;
            if (base.Request.QueryString["id"] == null)
            {
                bulletin.Insert();
                MessageBox.ShowAndRedirect(this, "公告添加成功", "AdminBulletin.aspx");
            }
            else
            {
                bulletin.Update();
                // After an edit, the redirect passes the same id on to the list page.
                MessageBox.ShowAndRedirect(this, "公告修改成功", "AdminBulletin.aspx?id=" + base.Request.QueryString["id"]);
            }
        }
    }
}
