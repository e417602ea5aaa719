using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;

using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;

using TalleLor.Controls;

namespace TalleLor.Web.Admin.Ascx
{
	using UserGroup = TalleLor.Components.Business.UserGroup;
    /// <summary>
    ///		ViewGroupMembers 的摘要说明。
    /// </summary>
    public class ViewGroupMembers : CalveLiaControl
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtEmail;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.DropDownList ddl;
        protected System.Web.UI.WebControls.Button sendMessage;
        protected System.Web.UI.HtmlControls.HtmlTable tbl;
        protected System.Web.UI.WebControls.DataGrid li;
        private UserGroup ug;
        private int itemTotal;
         

	private int id = 0;
	private int  index = 0 ;
    private System.Text.StringBuilder sb;
	private bool[] goodsSelectedState;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            AddNavigation();
            if (!IsPostBack)
            {
                if (this.ViewState["SortExpression"] == null)
                {
                    this.ViewState["SortExpression"] = "Email";
                    this.ViewState["SortDirection"] = "ASC";

                }

            }
            LoadData();
        }

        private void LoadData()
        {
        	sb = new StringBuilder();
            dt = GetUserList();
            if (dt != null)
            {
                dataView = dt.DefaultView;
                itemTotal = dataView.Count;
                string SortExpression = this.ViewState["SortExpression"].ToString();
                string SortDirection = this.ViewState["SortDirection"].ToString();
                dataView.Sort = SortExpression + " " + SortDirection;
            }

            else
            {
                dt = new DataTable();
                dataView = dt.DefaultView;
            }

            li.DataSource = dataView;
            li.DataBind();
            ddl.SelectedValue = id.ToString();
            sendMessage.Attributes["onclick"] = "return checkBatch(this)";
            Page.RegisterStartupScript("sb", "<script language='javascript'> var cbs = new Array();\n" + sb.ToString() + "</script>");
            
        }

        private void AddNavigation()
        {
            ug = new UserGroup();
            ug.InitUserGroupDDL(ddl);
            DataTable dt = ug.GetAllUserGroupsInfo();
            HyperLink hl = new HyperLink();
            hl.Text = "所有会员";
            hl.NavigateUrl = "../AdminUser.aspx?groupID=-1";
            tbl.Rows[0].Cells[0].Controls.Add(hl);
            tbl.Rows[0].Cells[0].Controls.Add(new LiteralControl(" | "));
            int CurrentPage = 1;
            if (dt != null)
            {
                int count = dt.Rows.Count;
                foreach (DataRow dr in dt.Rows)
                {
                    hl = new HyperLink();
                    hl.Text = dr["GroupName"].ToString();
                    hl.NavigateUrl ="../AdminUser.aspx?groupID=" + dr["GroupID"].ToString();
                    tbl.Rows[0].Cells[0].Controls.Add(hl);
                    if (CurrentPage++ < count)
                    {
                        tbl.Rows[0].Cells[0].Controls.Add(new LiteralControl(" | "));
                    }
                }
            }
        }


        private DataTable GetUserList()
        {

            if (txtEmail.Text.Trim() != "")
            {
                User user = new User();
                user.Key = txtEmail.Text;
                dt = user.SearchUser();

            }
            else if (Request.QueryString["Key"] != null)
            {
                User user = new User();
                user.Key = Request.QueryString["Key"];
                dt = user.SearchUser();
                id = -1;
            }
            else
            {
                if (id == 0)
                {
                    id = Utils.GetID(Request.QueryString["groupID"]);
                }
                if (id == -1)
                {
                    User user = new User();
                    dt = user.GetUsersAndGroup();
                }
                else
                {
                    ug = new UserGroup(id);
                    dt = ug.Users;
                }
            }
            return dt;


        }








        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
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
            this.li.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.li_ItemCreated);
            this.li.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.li_ItemCommand);
            this.li.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.li_SortCommand);
            this.li.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.li_ItemDataBound);

        }
        #endregion

	#region CheckBox
	
	private void InitCheckBox(DataGridItemEventArgs e)
	{
		System.Web.UI.WebControls.CheckBox cb = new System.Web.UI.WebControls.CheckBox();
		cb.Text =  "";
		cb.Attributes["onclick"] = "clickCB(this)";
		cb.Attributes["value"] = e.Item.Cells[0].Text;
		e.Item.Cells[1].Controls.Clear();
		e.Item.Cells[1].Controls.Add(cb);
		
		sb.Append("cbs['cbs" + index + "'] = '"
			+ cb.ClientID + "';");
		if (goodsSelectedState != null && index < goodsSelectedState.Length - 1)
		{
			cb.Checked = goodsSelectedState[index];		
		}
		index++;	
    	}
    	
    	private  string getIDS()
    	{
        		StringBuilder sb = new StringBuilder();
		goodsSelectedState = new bool[li.Items.Count];
		for(int i = 0;i < li.Items.Count;i++)		
       		{
       			if( ((System.Web.UI.WebControls.CheckBox)li.Items[i].Cells[1].Controls[0]).Checked == true)
       			{	
			       	sb.Append(li.Items[i].Cells[0].Text + ",");			
			       	goodsSelectedState[i] = true;			
	       		}else{
	       			goodsSelectedState[i] = false;	
	       			}
       		}
       		string ids = sb.ToString();
       		if (ids.Length > 1)
			{
			   ids = ids.Substring(0,ids.Length - 1);
			}else
			{
			  ids = "";
			}
       		return ids;
    	}
    	
	#endregion

    
        #region li_ItemCommand
        private void li_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.Item.Cells[0].Text != null && e.Item.Cells[0].Text != "")
            {
                if (e.CommandName == "Del")
                {
                    User user = new User(Convert.ToInt32(e.Item.Cells[0].Text));
                    user.Delete();
                    LoadData();
                }
            }
        }
        #endregion

        #region li_ItemDataBound
        private void li_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
           	if (e.Item.ItemType == ListItemType.Header)
		{
			e.Item.Cells[1].Text = "<input id='headerCB' type=checkbox onclick='headerCheckBoxCommand(this)'/>"
				+ e.Item.Cells[1].Text ;
			
		}
        	
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Utils.SetRowColor(e);
                drv = (DataRowView)e.Item.DataItem;
            
                InitCheckBox(e);
                Utils.SetRowColor(e);
                TableCell t = e.Item.Cells[e.Item.Cells.Count - 1];
                LinkButton lbtn = (LinkButton)t.Controls[0];
                if (e.Item.Cells[1].Text == "admin")
                {
                    lbtn.Enabled = false;
                }
                lbtn.CommandName = "Del";
                lbtn.CommandArgument = e.Item.Cells[0].Text;
                lbtn.Attributes.Add("onclick", "return confirm('您确定要删除这个会员吗？')");
                t = e.Item.Cells[e.Item.Cells.Count - 2];

                HyperLink hd = (HyperLink)t.Controls[0];
                if (drv["LoginCount"].ToString() == "0")
                {
                    hd.Enabled = false;
                    hd.Attributes.Add("title", "您已将此会员的登录信息全部删除！");
                }
                else
                {
                    hd.NavigateUrl = "../UserLogInfo.aspx?uid=" + e.Item.Cells[0].Text + "&Page=" + (li.CurrentPageIndex + 1) + "&key=0";
                }
            }
        }
        #endregion

        #region li_ItemCreated
        private void li_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Pager)
            {
                Pagination pg1 = new Pagination();
                pg1.TotalRecord = itemTotal;
                pg1.CurrentPageIndex = li.CurrentPageIndex + 1;
                pg1.PageSize = li.PageSize;
                pg1.ChangePageClick += new CommandEventHandler(pg1_ChangePageClick);
                pg1.SelectedChangePage += new EventHandler(pg1_SelectedChangePage);
                pg1.EnableViewState = true;
                e.Item.Cells[0].Controls.Clear();
                e.Item.Cells[0].Controls.Add(pg1);
            }
        }

        private void pg1_ChangePageClick(object sender, CommandEventArgs e)
        {
            li.CurrentPageIndex = Convert.ToInt32(e.CommandArgument);
            LoadData();
        }

        private void pg1_SelectedChangePage(object sender, EventArgs e)
        {
            li.CurrentPageIndex = Convert.ToInt32(((DropDownList)sender).SelectedValue);
            LoadData();
        }
        #endregion

        protected void ddl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            id = Convert.ToInt32(ddl.SelectedValue);
            LoadData();
        }

        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            LoadData();
        }

        private void li_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            string CurrentExpression = e.SortExpression.ToString();
            string CurrentDirection = "ASC";

            if (CurrentExpression == this.ViewState["SortExpression"].ToString())
            {
                CurrentDirection = this.ViewState["SortDirection"].ToString() == CurrentDirection ? "DESC" : "ASC";
            }
            this.ViewState["SortExpression"] = CurrentExpression;
            this.ViewState["SortDirection"] = CurrentDirection;
            LoadData();
        }

        protected void li_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        protected void sendMessage_Click(object sender, System.EventArgs e)
        {
        	string ids = getIDS();
            Response.Redirect("AdminSiteMessage.aspx?op=1&uid="+ids);
        }








    }
}
