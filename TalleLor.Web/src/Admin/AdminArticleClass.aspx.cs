/*
 * Lists article categories in an admin DataGrid keyed by ClassID. Administrators can toggle a
 * category's visibility, delete it, or move it up or down. Page_Load checks the Admin_ArticleClass
 * authority and binds the grid only on the first request. On postbacks, row commands load the
 * category through its data key, apply the change, and rebind through LoadData. Row events style
 * each data row, put a tree icon before the name that shows whether the category has children or a
 * parent, and set up the edit link and the delete confirmation.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;

using TalleLor.Components.Business;
using TalleLor.Components.WebBase;
using TalleLor.Controls;
using TalleLor.Components;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// AdminArticleClass 的摘要说明。
	/// </summary>
	public class AdminArticleClass : CalveLiaAdminPage
	{
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.DataGrid ListArticleClass;

		private NewsCategory arc;
        private LinkButton lb;
        private HyperLink hl;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The authority check runs on every request, postbacks included, before the grid is
            // touched.
            CheckAuth(AuthorityName.Admin_ArticleClass);
           

            // ItemCommand calls LoadData after each change, so only the first request needs to
            // bind here.
            if (!this.IsPostBack)
            {          
                LoadData();
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            this.arc = new NewsCategory();
            this.ListArticleClass.DataSource = this.arc.GetArticleClassForCompositor();
            // Setting DataKeyField makes DataKeys[ItemIndex] in ItemCommand return the row's
            // ClassID.
            this.ListArticleClass.DataKeyField = "ClassID";

            this.ListArticleClass.DataBind();
        }
        
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ListArticleClass.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.ListArticleClass_ItemCreated);
            this.ListArticleClass.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.ListArticleClass_ItemCommand);
            this.ListArticleClass.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.ListArticleClass_ItemDataBound);
        }

        private void ListArticleClass_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            //为新建项时应用内嵌样式
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Utils.SetRowColor(e);
                e.Item.Cells[0].Attributes.Add("style", "padding-left:10px");
            }
        }

        private void ListArticleClass_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                DataRowView drv = (DataRowView)e.Item.DataItem;
                             
                lb = (LinkButton)e.Item.Cells[2].Controls[0];
                lb.Text = Utils.ImgState(Convert.ToBoolean(drv["isShow"]));
                                             
                
                // A non-zero child count gets the plus icon. Childless rows get the nofollow icon,
                // with two full-width spaces before it when ParentID is non-zero. For example, a
                // childless row with ParentID 3 renders as indent, nofollow icon, then its name.
                if (Convert.ToInt32(drv["child"]) != 0)
                {
                    e.Item.Cells[0].Text = "<img src='images/plus.gif' border='0' />" + e.Item.Cells[0].Text;
                }
                else
                {
                    if (Convert.ToInt32(drv["ParentID"]) != 0)
                    {
                        e.Item.Cells[0].Text = "　　<img src='images/nofollow.gif' border='0' />" + e.Item.Cells[0].Text;
                    }
                    else
                    {
                        e.Item.Cells[0].Text = "<img src='images/nofollow.gif' border='0' />" + e.Item.Cells[0].Text;
                    }
                }
                              
                // The edit and delete controls are found by ID in the last cell, so that column
                // must stay last.
                this.hl = (HyperLink)e.Item.Cells[e.Item.Cells.Count - 1].FindControl("Edit");
                this.hl.NavigateUrl = "AddArticleClass.aspx?id=" + drv["ClassID"];

                lb = (LinkButton)e.Item.Cells[e.Item.Cells.Count - 1].FindControl("Del");
                lb.Attributes.Add("onclick", "return confirm('您确定要删除此类别？');");
            }

        }
        /// <summary>
        /// DataGrid ItemCommand 处理方法
        /// </summary>
        private void ListArticleClass_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // Pager, header and footer rows have no data key, so commands from them are ignored.
            if (e.Item.ItemType != ListItemType.Pager && e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
            {
                //获取实体
                this.arc = new NewsCategory(Convert.ToInt32(this.ListArticleClass.DataKeys[e.Item.ItemIndex]));

                switch (e.CommandName)
                {
                    case "IsShow":
                        this.arc.IsShow = !this.arc.IsShow;
                        this.arc.Update();
                        break;
                    case "Del":
                        this.arc.Delete();
                        break;
                    case "Up":
                    case "Down":
                        // The command name itself, Up or Down, is passed to Compositor through
                        // OrderState.
                        this.arc.OrderState = e.CommandName;
                        this.arc.Compositor();
                        break;
                }

                // Rebinding shows the toggled, deleted or reordered category at once.
                LoadData();
            }
        }		
    }
}
