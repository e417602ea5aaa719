/*
 * Lists product comments in an admin grid, filtered by keyword and pass state, and lets the
 * operator delete a comment, toggle its visibility or open a reply page. Every request goes
 * through InitDataSource. It picks the search or the full list from the filter controls and binds
 * the grid through BindData. It also keeps the table in Dt so the custom pager built in
 * li_ItemCreated can count rows. Row commands and pager clicks change state first and then call
 * InitDataSource again to rebind. The reply link writes page, state and keyword into the query
 * string, and LoadData and InitData read them back on the first load after returning.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TalleLor.Web;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
using TalleLor.Controls;

namespace TalleLor.Web.Admin
{
	public class AdminComment:CalveLiaAdminPage
	{		
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.HtmlControls.HtmlInputText KeyWords;
        protected System.Web.UI.WebControls.DropDownList IsPass;
        protected System.Web.UI.HtmlControls.HtmlInputButton Search;
        protected System.Web.UI.WebControls.DataGrid li;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs on every request, postbacks included, so the grid is already bound before any
            // click, command or pager handler runs.
            InitDataSource();

            // InitData runs after the first bind, so on that first load LoadData reads the same
            // query string values itself instead of relying on the filter controls.
            if(!IsPostBack)
            {
                InitData();
            }
        }

        private void InitDataSource()
        {
            // Any keyword, or a state other than "0", selects the filtered search. For example,
            // key "abc" with state "0" goes to LoadSearch, while an empty keyword with state "0"
            // loads the whole list.
            if(KeyWords.Value!=""||IsPass.SelectedValue!="0")
            {
                LoadSearch();
            }
            else
            {
                LoadData();
            }
        }
        private void LoadSearch()
        {
            Comment com=new Comment();
            com.Keywords=KeyWords.Value;
            com.IsPass=IsPass.SelectedValue;
            // The result is kept in Dt as well as bound, because the pager built in li_ItemCreated
            // reads its row count from Dt.
            Dt=com.SearchComment();
            BindData(Dt);
        }
        private void InitData()
        {
            KeyWords.Value=Request.QueryString["key"]==null?"":Request.QueryString["key"] ;
            // The state number is applied here as a drop-down index, while LoadData assigns the
            // same text as SelectedValue.
            IsPass.SelectedIndex=(Request.QueryString["state"]==null?0:Convert.ToInt32(Request.QueryString["state"]));

        }
        private void LoadData()
        {
            Comment com=new Comment();
            if(!IsPostBack)
            {
                // On a first load that came back from the reply page, the page number, state and
                // keyword are restored from the query string.
                if(Request.QueryString["Page"]!=null|| Request.QueryString["state"]!=null)
                {
                    if(Request.QueryString["Page"]!=null)
                    {
                        // The query string page is 1-based and the grid index 0-based, so Page=3
                        // becomes index 2.
                        li.CurrentPageIndex=Convert.ToInt32(Request.QueryString["Page"])-1;
                    }

                    if(Request.QueryString["state"]!=null)
                    {
                        com.IsPass=Request.QueryString["state"];
                        IsPass.SelectedValue=Request.QueryString["state"];
                    }

                    // When key is absent from the query string, Keywords receives null.
                    com.Keywords=Request.QueryString["key"];
                    Dt=com.SearchComment();
                }
                else
                {
                    Dt=com.GetCommentAndGoods();
                }
            }
            else
            {
                // On a postback this branch runs only when both filters are empty, because
                // InitDataSource would otherwise have chosen LoadSearch.
                Dt=com.GetCommentAndGoods();
            }		
            BindData(Dt);
        }

        private void BindData(DataTable dt)
        {

            li.DataSource=dt;
            // Utils.GetCurrentPage computes the page index from the grid and the table just before
            // binding, so any index set earlier by LoadData or a pager handler passes through it.
            li.CurrentPageIndex=TalleLor.Components.Utils.GetCurrentPage(li,dt);
            li.DataBind();
        }

		
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();			
			base.OnInit(e);
			// The ProductView authority is checked only after events are wired and base
			// initialisation has run.
			IsHaveAuth();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.li.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.li_ItemCreated);
			this.li.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.li_ItemCommand);
			this.li.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.li_ItemDataBound);
			this.Search.ServerClick += new System.EventHandler(this.Search_ServerClick);

        }
		private void IsHaveAuth()
		{
			base.CheckAuth(TalleLor.Components.Business.AuthorityName.ProductView); //用户权限检查
		}
        private void Search_ServerClick(object sender, System.EventArgs e)
        {
            LoadSearch();
        }

        private void li_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Utils.SetRowColor(e); //设置颜色

                // 单击商品打开访问页面
                DataRowView dataItem = (DataRowView) e.Item.DataItem;

                int intIndex=3;  //商品名称所在的列的索引

                // The product name cell becomes a link to the product page in a new window. The
                // title attribute keeps the full encoded name, and the visible text is cut to its
                // first 20 characters before HTML encoding.
                e.Item.Cells[intIndex].Text="<a target='_Blank' href='../" + UrlLink.GetProductLink(dataItem["GoodsID"].ToString()) + "' title=\"" + HttpUtility.HtmlAttributeEncode(e.Item.Cells[intIndex].Text) + "\">"+ HttpUtility.HtmlEncode(Utils.Left(e.Item.Cells[intIndex].Text,20)) + "</a>";  

                TextBox content;
                content=(TextBox)(e.Item.FindControl("content"));
                if(content!=null)
                {
                    content.Text=dataItem["Content"].ToString();
                }

                HyperLink Reply=(HyperLink)(e.Item.FindControl("Reply"));
                // isReply is compared as lowercased text, so only "false" counts as unanswered;
                // any other value shows the shop reply in the tooltip.
                if(dataItem["isReply"].ToString().ToLower()=="false")
                {
                    content.Attributes.Add("title","未回复");
                    Reply.Text="<font color=red>未回复</font>";
                }
                else
                {
                    content.Attributes.Add("title","店主回复："+dataItem["ReplyContent"].ToString());
                    Reply.Text="修改回复";
                    Reply.Attributes["title"]="点击查看";

                }
                // The link carries the comment ID, the 1-based page and the current filter, which
                // LoadData and InitData read back when the admin returns.
                Reply.NavigateUrl="ReplyComment.aspx?id=" + dataItem["CommentID"].ToString() + "&Page=" + (li.CurrentPageIndex + 1) + "&state=" + IsPass.SelectedValue + "&key=" +  KeyWords.Value;

                // 设置是否发布的图片.                                                                                                                                                                                                                                                                                                                                                                             
                ((LinkButton)(e.Item.Cells[(e.Item.Cells.Count-2)].Controls[0])).Text = Utils.ImgState( Convert.ToBoolean(((LinkButton)(e.Item.Cells[(e.Item.Cells.Count-2)].Controls[0])).Text));

                //将日期时间只显示日期
                intIndex=5;
                // The full date and time stay in the tooltip while the cell shows only the short
                // date; Convert.ToDateTime throws if the cell text is not a date.
                e.Item.Cells[intIndex].ToolTip=e.Item.Cells[intIndex].Text;
                e.Item.Cells[intIndex].Text=Convert.ToDateTime(e.Item.Cells[intIndex].Text).ToShortDateString();


                LinkButton delClick;
                delClick=(LinkButton)(e.Item.FindControl("del"));
                if(delClick!=null)
                    delClick.Attributes.Add("onclick", "return confirm('您确定要删除这条评论吗？')");

            }
        }

        private void li_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
			
			// The first cell holds the comment ID, which loads the record the command acts on.
			Comment c=new Comment(Convert.ToInt32(e.Item.Cells[0].Text));
			string act=e.CommandName;
			switch(act)
			{
				case "del":
					c.Delete();
					break;
				case "check":
					// check flips ShowType and saves, so each click toggles whether the comment is
					// shown.
					c.ShowType=!c.ShowType;
					c.Update();
					break;
				default:
					break;
			}

            // Rebinding through InitDataSource keeps the current keyword and state filter.
            InitDataSource();
        }

        private void li_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {

            if (e.Item.ItemType == ListItemType.Pager)
            {
                //Create Pagination Control
                Pagination pg = new Pagination();
                // The total count comes from Dt; on a postback the grid builds its pager from view state
                // before InitDataSource has run, and counts 0 until then.
                pg.TotalRecord = Dt == null ? 0 : Dt.DefaultView.Count;
                // The pager counts pages from 1 while the grid index counts from 0.
                pg.CurrentPageIndex = li.CurrentPageIndex + 1;
                pg.PageSize = li.PageSize;

                pg.ChangePageClick += new CommandEventHandler(this.pg_ChangePageClick);
                pg.SelectedChangePage += new EventHandler(this.pg_SelectedChangePage);
                
                pg.EnableViewState = true;

                e.Item.Cells[0].Controls.Clear();
                e.Item.Cells[0].Controls.Add(pg);
            }
        }

        private void pg_ChangePageClick(object sender, CommandEventArgs e)
        {
            // The command argument is used directly as the new grid index, and InitDataSource then
            // rebinds with it.
            li.CurrentPageIndex = Convert.ToInt32(e.CommandArgument);
            InitDataSource();
        }

        private void pg_SelectedChangePage(object sender, EventArgs e)
        {
            // The pager drop-down's selected value becomes the grid index before rebinding.
            li.CurrentPageIndex = Convert.ToInt32(((DropDownList)sender).SelectedValue);
            InitDataSource();
        }
	}
}
