namespace TalleLor.Web.Skin
{
	using System;
	using System.Data;

	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;

	using TalleLor.Components;
	using TalleLor.Components.Business;
	using TalleLor.Components.Configs;
	using TalleLor.Components.WebBase;

	public class MainFooter : MainFooterBase
	{
	
		protected System.Web.UI.WebControls.Repeater HelpList;
		
		protected System.Web.UI.WebControls.Literal CopyRight;
		protected System.Web.UI.WebControls.Literal PowerBy;
		
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			InitData();

            HelpCategory hc = new HelpCategory();
			
			BinderRepeater(this.HelpList ,hc.InitHelpMenu());
		}
		private void InitData()
		{
			BasicConfig bcInfo=new BasicConfig();
			BinderLiteral(CopyRight,bcInfo.Copyright);
			if(Utils.ShowCopyright())
			{
				// The literal is appended after the control's existing children on each load.
				this.Controls.Add(new LiteralControl(Utils.GetCopyright()));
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
			this.HelpList.ItemDataBound += new RepeaterItemEventHandler(this.HelpList_ItemDataBound);
        }

		private void HelpList_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				drv = (DataRowView) e.Item.DataItem;

				HtmlAnchor HelpItem = (HtmlAnchor)e.Item.FindControl("HelpItem");
				
				// Help links are built relative to two folders up, and the final false argument is
				// passed through to BinderHtmlAnchor.
				BinderHtmlAnchor(HelpItem, drv["ClassName"].ToString(), "../../" + UrlLink.GetHelpClassLink(drv["ClassID"].ToString()) , false);
				
			}
		}
		
	}
}
