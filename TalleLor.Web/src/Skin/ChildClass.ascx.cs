/*
 * Shows the child categories of a given parent as links in a Repeater laid out as a table of
 * listCount columns. The host sets the properties, then Page_Load loads the children with
 * Category.GetChildClass and binds them. ClassList_ItemDataBound fills each link and adds row
 * breaks and empty padding cells, counting items in index.
 */
namespace TalleLor.Web.Skin
{
	using System;
	using System.Data;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components;
	using TalleLor.Components.Business;
	using TalleLor.Components.WebBase;

    public class ChildClass : CalveLiaControl,ILinkStyle
	{
		protected System.Web.UI.WebControls.Repeater ClassList;
		private int listCount=0;
		private int count=0;
		private int index=0;
		private int subTextCount=0;
		private int parentID=0;
		private bool haveMenu=false;
		private bool flag=false;
		public int ParentID
		{
			set{parentID=value;}
		}
		public int ListCount
		{
			set{listCount=value;}
		}
		public bool Flag
		{
			set{flag=value;}
		}
		public bool TargetBlank
		{
			// TargetBlank writes the same flag field as Flag.
			set{flag=value;}
		}

		public int SubTextCount
		{
			get{return subTextCount;}
			set{subTextCount=value;}
		}
		public int TitleLength
		{
			// TitleLength reads and writes the same subTextCount as SubTextCount.
			get{return subTextCount;}
			set{subTextCount=value;}
		}
		public bool HaveMenu
		{
			get{return haveMenu;}
			set{haveMenu=value;}
		}
		protected void Page_Load(object sender, System.EventArgs e)
		{
            InitData();
		}
        
		private void InitData()
		{
			// Zero means unset, which gives two columns and 12 characters of link text by default.
			if(listCount==0)listCount=2;
			if(subTextCount==0)subTextCount=12;
			Category  category =new Category();
		    DataTable bd=category.GetChildClass(parentID,0);
			if(bd!=null&&bd.Rows.Count>0)
			{
				// count is the total number of items, which the layout in ClassList_ItemDataBound
				// compares against.
				count=bd.Rows.Count;
				BinderRepeater(ClassList,bd);
			}
		}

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
			this.ClassList.ItemDataBound += new RepeaterItemEventHandler(this.ClassList_ItemDataBound);
		}

		private void ClassList_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				drv = (DataRowView) e.Item.DataItem;

				HtmlAnchor className = (HtmlAnchor)e.Item.FindControl("ClassName");
				if(haveMenu)
				{
					// With menus on, hovering over a link calls the client function showJCMenu
					// with the category ID.
					className.Attributes["onmouseover"]="showJCMenu("+drv["ClassID"]+",this)";
				}
				BinderHtmlAnchor(className,drv["ClassName"].ToString(),"../../"+UrlLink.GetCategoryLink(drv["ClassID"].ToString()),subTextCount,flag,drv["ClassName"].ToString());

				if(count<listCount)
				{
					index++;
					if(index>=count)
					{
						// With fewer items than columns, the single row is padded after the last
						// item; for example, 1 item in 2 columns adds one empty cell.
						for(int i=0;i<listCount-count;i++)
							e.Item.Controls.Add(new LiteralControl("<td></td>"));
					}
				}
				else
				{
					index++;
					// With 5 items and 2 columns, a "<tr></tr>" is added after items 2 and 4, and
					// after item 5 the count 2 - 5 % 2 = 1 empty cell fills the last row.
					if(index%listCount==0)
					{
						e.Item.Controls.Add(new LiteralControl("<tr></tr>"));
					}
					if(index>=count)
					{
						for(int i=0;i<listCount-count%listCount;i++)
							e.Item.Controls.Add(new LiteralControl("<td ></td>"));
					}
				}
			}
		}

}
}
