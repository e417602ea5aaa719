/*
 * Admin page that lists goods categories as an indented tree in a DataGrid and lets the user move
 * a category up or down or delete it. OnInit wires the grid events, runs the base init, then
 * checks the ManageGoodsCategory permission. Page_Load rebinds the grid on every request through
 * LoadList. ItemDataBound sets up each row's delete prompt and indentation. ItemCommand acts on
 * the chosen row, reloads the parent "Top" frame, then rebinds.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components.WebBase;
using TalleLor.Components;
using TalleLor.Components.Business;

namespace TalleLor.Web.Admin
{
 public class AdminClass : CalveLiaAdminPage
 {
  protected System.Web.UI.HtmlControls.HtmlForm Form1;
  protected System.Web.UI.WebControls.DataGrid ListClass;
  protected System.Web.UI.WebControls.HyperLink Edit;
	
  protected void Page_Load(object sender, System.EventArgs e)
  {
   LoadList();
  }

  #region Web 窗体设计器生成的代码
  override protected void OnInit(EventArgs e)
  {
   //
   // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
   //
   InitializeComponent();
   base.OnInit(e);
   // The permission check runs after base.OnInit, so the base page is initialised before CheckAuth
   // is called.
   IsHaveAuth();
  }
		
  /// <summary>
  /// 设计器支持所需的方法 - 不要使用代码编辑器修改
  /// 此方法的内容。
  /// </summary>
  private void InitializeComponent()
  {
   this.ListClass.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.ListClass_ItemCreated);
   this.ListClass.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.ListClass_ItemCommand);
   this.ListClass.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.ListClass_ItemDataBound);

  }
  #endregion

  private void IsHaveAuth()
  {
   //判断权限
   CheckAuth(AuthorityName.ManageGoodsCategory);
  }

  private void ListClass_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
  {
   DataRowView rv=(DataRowView)e.Item.DataItem;
   if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.EditItem || e.Item.ItemType == ListItemType.SelectedItem) 
   {
    // The last cell's first control is cast to a LinkButton and used as the row's delete button.
    TableCell cell=e.Item.Cells[e.Item.Cells.Count-1];
    LinkButton del=(LinkButton)cell.Controls[0];
    // A non-zero "child" count gives an alert whose "return false" cancels the postback, so Del
    // never reaches ItemCommand for a category that has children.
    if(Convert.ToInt32(rv["child"]) != 0)
    {
     del.Attributes.Add("onclick","alert('此类包含有子分类，请先删除子级分类！');return false;");
     del.Text="删除";
    }
    else
    {
     del.Attributes.Add("onclick","return confirm('您确定要删除此类别？');");
     del.Text="删除";
    }
    // The command argument is the text of cell 0, the first column of the row.
    del.CommandArgument=e.Item.Cells[0].Text.ToString();
   }
   if(e.Item.ItemType!=ListItemType.Header && e.Item.ItemType!=ListItemType.Footer)
   {
    Utils.SetRowColor(e);
    e.Item.Cells[5].Attributes.Add("style","padding-left:10px");
    // Cell 1 picks the icon (plus when above 0) and is shown in brackets after the name. The
    // number in cell 2 sets how many times the full-width spaces are repeated in front of it.
    if (Convert.ToInt32(e.Item.Cells[1].Text) > 0)  
    {
     e.Item.Cells[5].Text = Utils.Replicate("　　", Convert.ToInt32(e.Item.Cells[2].Text)) + "<img src='images/plus.gif' border='0' />" + e.Item.Cells[5].Text + "(" + e.Item.Cells[1].Text + ")";
    } 
    else 
    {
     e.Item.Cells[5].Text = Utils.Replicate("　　", Convert.ToInt32(e.Item.Cells[2].Text)) + "<img src='images/nofollow.gif' border='0' />" + e.Item.Cells[5].Text + "(" + e.Item.Cells[1].Text + ")";
    }
   }
   if( e.Item.ItemType == ListItemType.Footer)
   {
    // The footer shows the empty-list message and a link to AddClass.aspx.
    SetNoDataStyle(e,ListClass,"没有商品，请先（<a href=\"AddClass.aspx\">添加</a>）！");
   }
  }

  private void ListClass_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
  {
  }

  private void ListClass_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
  {
   // DataKeys holds ClassID because LoadList sets DataKeyField before binding.
   Category cat=new Category(Convert.ToInt32(ListClass.DataKeys[e.Item.ItemIndex]));
   switch (e.CommandName)
   {
    case "Up":
     // The last argument gives the direction: 0 for Up, 1 for Down.
     cat.SwitchGoodsClass(Convert.ToInt32(e.Item.Cells[0].Text),Convert.ToInt32(e.Item.Cells[4].Text),Convert.ToInt32(e.Item.Cells[3].Text),0);
     break;
    case "Down":
     cat.SwitchGoodsClass(Convert.ToInt32(e.Item.Cells[0].Text),Convert.ToInt32(e.Item.Cells[4].Text),Convert.ToInt32(e.Item.Cells[3].Text),1);
     break;
    case "Del":
     // The category record is deleted first, then the goods under it.
     cat.Delete();
     cat.DelClassGoods();
     break;
   }
   // The startup script reloads the parent "Top" frame so it shows the changed categories.
   // LoadList then rebinds this grid.
   this.Page.RegisterStartupScript("ReFreshClassList","<script>parent.Top.location = parent.Top.location;</script>");
   LoadList();
  }

  /// <summary>
  /// 通过分类表加载类别列表
  /// </summary>
  private void LoadList()
  {
   Category cat=new Category();
   // DataKeyField must be set before DataBind, or DataKeys stays empty.
   ListClass.DataKeyField = "ClassID";
   ListClass.DataSource=cat.GetClassesByTable();
   ListClass.DataBind();
  }
 }
}
