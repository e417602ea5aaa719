/*
 * Lists every product extension attribute in an admin DataGrid and lets the admin reorder them.
 * InitData loads all attributes, keys the rows by EID and binds them. ExtendList_ItemDataBound
 * then turns each data row into a name link, a value-mode label, a list of values, a comma-joined
 * class list and edit/delete links. When the table is empty it turns the footer into a no-data
 * notice instead. ExtendList_ItemCommand handles Up and Down by moving the attribute, then calls
 * InitData again so the grid shows the new order.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Text;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// GoodsExtendView  的摘要说明。
	/// </summary>
	public class GoodsExtendView : CalveLiaControl
	{
		protected System.Web.UI.WebControls.DataGrid ExtendList;
		/// <summary>
		/// Used by InitData to fetch the table; each bound row builds its own ProductExtend from
		/// its DataRow instead.
		/// </summary>
		private ProductExtend ge = null;
		/// <summary>
		/// Appended to the valuesEs class name used by both the inline style block and the value
		/// list, so the style and the list always match.
		/// </summary>
		private int itemList = 0;
		/// <summary>
		/// Row striping toggle: 0 gives the next data row GoodsExtendLine0 and 1 gives
		/// GoodsExtendLine1, flipping after each row, so rows one, two and three get Line0, Line1
		/// and Line0.
		/// </summary>
		private int ali = 0;

		#region 页面加载事件,数据加载事件
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Binds only on the first request; on postbacks the grid is restored from view state
			// and is rebound only after a command.
			if (!IsPostBack) InitData();
		}
		private void InitData()
		{
			ge = new ProductExtend();
            DataTable dt = ge.GetAllExtend();
            // The footer is the only place the no-data message is drawn, so it is shown only when
            // there are no rows.
            if (dt.Rows.Count == 0)
            {
                ExtendList.ShowFooter = true;
            }
            // DataKeys must hold EID for ExtendList_ItemCommand to find the attribute of the
            // clicked row.
            ExtendList.DataKeyField = "EID";
            ExtendList.DataSource = dt;
			ExtendList.DataBind();
		}
		#endregion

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
			this.ExtendList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.ExtendList_ItemDataBound);
			this.ExtendList.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.ExtendList_ItemCommand);

		}
			#endregion

		#region 扩展列表项数据绑定处理事件
		private void ExtendList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item)
			{
				DataRowView dr = (DataRowView)e.Item.DataItem;
				ProductExtend model = new ProductExtend(dr.Row);
				//设置属性名及相关链接
				e.Item.Cells[0].Text = "<a title=\"点击修改此属性\" href=\"GoodsExtend.aspx?op=1&id=" + model.ID.ToString() + "\">" + model.Name + "</a>";
				e.Item.Attributes["onmouseover"] = Utils.GetListSplitScriptForOnMouseOver();
				e.Item.Attributes["onmouseout"] = Utils.GetListSplitScriptForOnMouseOut();
				if(ali ==0) {e.Item.Attributes["class"] = "GoodsExtendLine0";ali = 1;}else{e.Item.Attributes["class"] = "GoodsExtendLine1";ali = 0;}
				//显示值方式
				e.Item.Cells[1].Text = model.ValueModeForString;

				//显示取值
				string[] values = model.CollValues;
				int maxLength = 0;
				StringBuilder sb = new StringBuilder();
				// Attributes whose ValueMode is None get no value items in the third cell.
				if(model.ValueMode != ExtendValueMode.None)
				{
					sb.Append("<ul class='valuesEs" + itemList.ToString() + "'>");
					for(int i=0; i<values.Length; i++) 
					{
						sb.Append("<li>"); sb.Append(values[i]);
						int length = Utils.GetRealLength(values[i]);
						if(length>maxLength) maxLength = length;
					}
				}
				sb.Append("</ul>");
				e.Item.Cells[2].Text = "<style>.valuesEs" + itemList + "{margin:0px;padding:0px;width:100%;}.valuesEs" + itemList + " li{float:left;padding:0px 5px 0px 5px;text-decoration:underline}</style>" + sb.ToString();

				//分类
				DataTable dtCat = model.GetGoodsClass();
				string cat = "";
				if(dtCat != null)
				{
					foreach(DataRow dtCats in dtCat.Rows)
					{
						cat += dtCats["ClassName"].ToString() + ",";
                    }
                    // Drops the trailing comma: class names A and B give "A,B," and then "A,B".
                    if (cat.Length > 1) cat = cat.Substring(0, cat.Length - 1);
                }
                e.Item.Cells[3].Text = cat;
               
				//改变操作按钮的链接地址
				HyperLink hLink = (HyperLink)e.Item.Cells[5].FindControl("edit");
				// Either link may be absent from the cell, so each one is checked before use.
				if(hLink != null)
				{
					hLink.NavigateUrl = "../GoodsExtend.aspx?op=1&ty=0&id=" + model.ID.ToString();
				}
				hLink = (HyperLink)e.Item.Cells[5].FindControl("delete");
				if(hLink != null)
				{
					hLink.NavigateUrl = "../GoodsExtend.aspx?op=1&ty=1&id=" + model.ID.ToString();
					// The browser confirm dialog stops the navigation when the admin declines.
					hLink.Attributes["onclick"] = "return confirm('您确定要删除此属性吗(不能恢复)?')";
				}
			}
            
            // Reached only when InitData turned ShowFooter on for an empty table.
            if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Footer)
			{
                e.Item.Cells[0].CssClass = "List_Footer_NoData";
                // The first footer cell spans four columns and the rest are hidden, so the message
                // fills the row.
                e.Item.Cells[0].ColumnSpan = 4;
                e.Item.Cells[0].Text = "没有扩展属性，请先（<a href=\"GoodsExtend.aspx?op=1\">添加</a>）！";

                for (int i = 1; i < e.Item.Cells.Count; i++)
                {
                    e.Item.Cells[i].Visible = false;
                }
			}
		}
		#endregion

		#region 用户触发的事件，如上下移动，删除等
		private void ExtendList_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
            switch (e.CommandName)
            {
                case "Up":
                case "Down":
                    // The row index selects the EID stored in DataKeys by InitData; the command
                    // name is passed on as the direction.
                    ProductExtend model = new ProductExtend(Convert.ToInt32(ExtendList.DataKeys[e.Item.ItemIndex]));
                    model.SwitchGoodsExtend(e.CommandName);
                    break;
            }
			// Rebinds after any command, handled or not, so the grid reflects the stored order.
			InitData();
		}
		#endregion
	}
}
