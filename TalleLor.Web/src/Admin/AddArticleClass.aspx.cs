/*
 * Lets an admin with news-management rights add a news category or edit one through a single form.
 * Page_Load reads the "id" query value into classID, and zero means a new category. On the first
 * request LoadData fills the name, the visibility box and the parent drop-down from a
 * NewsCategory. AddClass_Click builds a fresh NewsCategory from the form and either updates it or
 * inserts it, depending on classID.
 */
namespace TalleLor.Web.Admin
{
    using TalleLor.Components;
    using TalleLor.Components.Business;
    using TalleLor.Components.Utility;
    using TalleLor.Components.WebBase;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class AddArticleClass : CalveLiaAdminPage
    {
        private int classID = 0;
        private NewsCategory arc;
        protected HtmlForm Form1;
        protected TextBox ClassName;
        protected DropDownList ParentID;
        protected CheckBox IsShow;
        protected Button AddClass;

        protected void Page_Load(object sender, EventArgs e)
        {
            base.CheckAuth(AuthorityName.NewsManage);
            // A missing "id" gives 0, which puts the page in add mode; a non-numeric value makes
            // Convert.ToInt32 throw.
            this.classID = (base.Request.QueryString["id"] == null) ? 0 : Convert.ToInt32(base.Request.QueryString["id"]);
            if (this.classID != 0)
            {
                // The same button serves both modes, so an edit is shown only by this relabel.
                this.AddClass.Text = "修改";
            }
            // The form is filled only on the first request, so the values the user typed survive
            // the postback that AddClass_Click reads.
            if (!base.IsPostBack)
            {
                this.LoadData();
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.AddClass.Click += new EventHandler(this.AddClass_Click);
        }

        private void LoadData()
        {
            this.arc = new NewsCategory(this.classID);
            this.ClassName.Text = this.arc.Name;
            this.IsShow.Checked = this.arc.IsShow;
            this.Dt = this.arc.GetArticleClassForCompositor();
            // The parent list is bound from the ordered category table, with the category's
            // current ParentID preselected.
            this.arc.BinderDropDownList(this.ParentID, this.Dt, this.arc.ParentID);
        }

        private void AddClass_Click(object sender, EventArgs e)
        {
            this.arc = new NewsCategory(this.classID);
            this.arc.Name = this.ClassName.Text;
            this.arc.ParentID = Convert.ToInt32(this.ParentID.SelectedValue);
            this.arc.IsShow = this.IsShow.Checked;
            // A non-zero id updates and returns to the list; otherwise the page inserts and asks
            // whether to add another or go to the list.
            if (this.classID != 0)
            {
                this.arc.Update();
                MessageBox.ShowAndRedirect(this, "修改成功", "AdminArticleClass.aspx");
            }
            else
            {
                this.arc.Insert();
                MessageBox.ShowConfirmAndRedirect(this, "添加成功，是否继续添加？", "AddArticleClass.aspx", "AdminArticleClass.aspx");
            }
        }
    }
}
