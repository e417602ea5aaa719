/*
 * Admin page that lists friendly links in a paged DataGrid, with edit, delete and up/down
 * reordering. After the ManageLink check in OnInit, Page_Load calls BindData on every request.
 * BindData fills the inherited Dt table and takes the starting page from the 1-based "Page" query
 * value. ItemCreated sets up the row buttons and replaces the grid's pager with a Pagination
 * control. The pager handlers and ItemCommand change the page or the data and then call BindData
 * again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Controls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;

namespace TalleLor.Web.Admin
{
 public class AdminLink : CalveLiaAdminPage
 {
  protected System.Web.UI.HtmlControls.HtmlForm Form1;

  protected System.Web.UI.WebControls.DataGrid dgLink;
	
  protected void Page_Load(object sender, System.EventArgs e)
  {
   BindData();
  }

  private void BindData()
  {
   Link link=new Link();
   Dt=link.GetLink();
   if(Dt!=null)
   {
    if( Request.QueryString["Page"]!= null)
    {
     // The query value is 1-based. For example, Page=3 gives index 2, which matches the Page the
     // edit link writes.
     dgLink.CurrentPageIndex = Convert.ToInt32(Request.QueryString["Page"])-1; //修正分页传值计算差错
    }
    dgLink.DataKeyField="LinkID";
    dgLink.DataSource=Dt;
    // The index set above is passed through Utils.GetCurrentPage together with Dt before binding.
    dgLink.CurrentPageIndex=Utils.GetCurrentPage(dgLink,Dt);
    dgLink.DataBind();
   }
		
  }

  public string GetType(Object id) 
  {
   // A Link is loaded for every call, so each bound row makes its own lookup. Type 0 gives the
   // text-link label, and any other type gives the link's Name.
   Link lk = new Link(Convert.ToInt32(id));
   if (lk.Type == 0) 
   {
    return "文字链接";
   }
   else 
   {
    return lk.Name;
   }
  }
		
  #region Web 窗体设计器生成的代码
  override protected void OnInit(EventArgs e)
  {
   //
   // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
   //
   InitializeComponent();
   base.OnInit(e);
   // The permission check runs after base.OnInit.
   IsHaveAuth();
			
  }
		
  /// <summary>
  /// 设计器支持所需的方法 - 不要使用代码编辑器修改
  /// 此方法的内容。
  /// </summary>
  private void InitializeComponent()
  {   
   this.dgLink.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgLink_ItemCreated);
   this.dgLink.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgLink_ItemCommand);
   this.dgLink.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgLink_PageIndexChanged);
   this.dgLink.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgLink_ItemDataBound);

  }
  #endregion

  private void IsHaveAuth()
  {
   //判断权限
   CheckAuth(AuthorityName.ManageLink);
  }

  private void dgLink_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
  {
   // Cell 0 is expected to hold the link ID. If it is empty, nothing happens.
   if (e.Item.Cells[0].Text.ToString() != null && e.Item.Cells[0].Text.ToString() != "")
   {
    Link lk=new Link(Convert.ToInt32(e.Item.Cells[0].Text));
    switch (e.CommandName)
    {
     case "Del":
      lk.Delete();
      break;
     case "Up":
         
      // Up and Down both pass the command name itself to SwitchLink.
      lk.SwitchLink(e.CommandName);
      break;
     case "Down":
         
      lk.SwitchLink(e.CommandName);
         
      break;
    }
    // The grid is rebound so the list shows the change.
    BindData();
   }
  }

  private void dgLink_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
  {
   if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.EditItem)
   {
    TableCell cell=e.Item.Cells[e.Item.Cells.Count-1];
    // The Del and Edit controls are found by ID in the last cell.
    LinkButton del=(LinkButton)cell.FindControl("Del");
    del.Attributes.Add("onclick","return confirm('您确定要删除这个友情链接吗？');");
    del.Text="删除";
    del.CommandName="Del";
    HyperLink edit=(HyperLink)cell.FindControl("Edit");
    edit.Text="修改";
    // The edit URL carries the row's key and the 1-based page. For example, index 1 writes Page=2.
    edit.NavigateUrl="AddLink.aspx?id="+dgLink.DataKeys[e.Item.ItemIndex]+"&Page="+(dgLink.CurrentPageIndex+1);
   }
   if(e.Item.ItemType==ListItemType.Pager)//修正分页导航器
   {
    Pagination pg=new Pagination();
    // The pager is built from Dt's row count and a 1-based current page. If Dt is null, the count
    // is 0.
    pg.TotalRecord=Dt!=null?Dt.Rows.Count:0;
    pg.CurrentPageIndex=dgLink.CurrentPageIndex+1;
    pg.PageSize=dgLink.PageSize;
    pg.ChangePageClick += new System.Web.UI.WebControls.CommandEventHandler(this.pg_ChangePageClick);
    pg.SelectedChangePage += new EventHandler(this.pg_SelectedChangePage);
    // The grid's default pager links are removed so only the Pagination control shows.
    e.Item.Cells[0].Controls.Clear();
    e.Item.Cells[0].Controls.Add(pg);
   }
  }

  private void dgLink_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
  {
   if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
   {
    Utils.SetRowColor(e);
    DataRowView rowv=(DataRowView) e.Item.DataItem;
    ((Label)e.Item.FindControl("linkName")).Text=rowv["LinkTitle"].ToString();
    // Rows with LinkType "0" show the text label. Other rows render an img tag whose src is the
    // value from GetType, which reads the type again from the loaded Link rather than from this
    // row.
    if (rowv["LinkType"].ToString() == "0") 
    {
     ((Label)e.Item.FindControl("linkType")).Text = GetType(rowv["LinkID"]);
    }
    else
    {
     ((Label)e.Item.FindControl("linkType")).Text = "<img src=" + GetType(rowv["LinkID"])+">";
    }
    ((Label)e.Item.FindControl("linkUrl")).Text = rowv["LinkUrl"].ToString();
			
   }
  }
	
  #region 翻页
  private void pg_ChangePageClick(object sender, CommandEventArgs e)
  {
   // The command argument is used directly as the zero-based page index.
   dgLink.CurrentPageIndex=Convert.ToInt32(e.CommandArgument);
   BindData(); 
  }

  private void pg_SelectedChangePage(object sender, System.EventArgs e)
  {
   // The drop-down's SelectedValue is used directly as the page index.
   dgLink.CurrentPageIndex=Convert.ToInt32(((DropDownList)sender).SelectedValue);
   BindData();
  }
  #endregion

  private void dgLink_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
  {
   // Handles the grid's built-in page change, then rebinds.
   dgLink.CurrentPageIndex=e.NewPageIndex;
   BindData();
  }
 }
}
