/*
 * Shows the text links from Link.GetLetterLink in a Repeater laid out as a table grid. The output
 * is cached for 300 seconds and shared across pages. InitData binds the rows and records how many
 * there are. The ItemDataBound handler uses that count with a running index to break rows after
 * every ListCount links and to pad the last row with empty cells.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
using TalleLor.Controls;
namespace TalleLor.Web.Skin
{
  [System.Web.UI.PartialCaching(300, null, null, null, true)]
	public partial class FriendLink : CalveLiaControl
	{
		#region 变量
        protected Repeater TextLinkList;
        private int index = 0;
        private int count = 0;
		private int listCount = 6;
		#endregion
		
		#region 属性
		//对ListCount属性进行赋值
		public int ListCount
		{
			set { listCount = value;}
		}		
		#endregion

		#region Page_Load
		protected void Page_Load(object sender, System.EventArgs e)
		{
			InitData();
		}
		
		#region InitData
		private void InitData()
		{			
			Link link = new Link();			
            //获得链接数据有链接数量 ==null说明没有链接
			dt = link.GetLetterLink();

            // A null or empty table binds nothing and leaves count at 0.
            if (dt != null && dt.Rows.Count > 0)
			{
                count = dt.Rows.Count;
                BinderRepeater(TextLinkList, dt);
            }
		}
		#endregion
		#endregion
		
		#region Web 窗体设计器生成的代码
		
		#region OnInit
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
			//对repeater进行捆绑
			TextLinkList.ItemDataBound += new RepeaterItemEventHandler(TextLinkList_ItemDataBound);

		}
		#endregion
		
		#region TextLinkList_ItemDataBound
		/// <summary>
		/// 对文字链接进行数据捆绑
		/// </summary>
		/// <param name="sender">对象</param>
		/// <param name="e">事件</param>
		private void TextLinkList_ItemDataBound(object sender,RepeaterItemEventArgs e)
		{
			//捆绑数据
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				drv =(DataRowView)e.Item.DataItem;				

				HtmlAnchor linkText = (HtmlAnchor)e.Item.FindControl("TextLinkUrl");
                //绑定显示数据
                BinderHtmlAnchor(linkText, drv["LinkTitle"].ToString(), drv["LinkUrl"].ToString(), true);

                //每行数量不超过链接总数
                listCount = count > listCount ? listCount : count;
				// listCount has just been clamped to count, so 3 links with 6 per row give a row
				// of 3. With 8 links and listCount 6, index 6 appends a row break, and index 8
				// adds 6 - 8 % 6 = 4 empty cells to finish the last row.
				index++;
				//每行最后一个后换行
				if(index%listCount==0)
                {
					e.Item.Controls.Add(new LiteralControl("<tr></tr>"));
				}
				//补足最后一行的单元格
				if(index>=count && count%listCount!=0)
				{
					for(int j=0;j<(listCount-(count%listCount));j++)
					{
						e.Item.Controls.Add(new LiteralControl("<td ></td>"));					
					}
				}
			}
		}
        #endregion
        #endregion
    }
}
