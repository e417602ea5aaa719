/*
 * Shows the home-page bulletin list. PartialCaching keeps the rendered output for 300 seconds and
 * shares it, so data changes appear only after it expires. InitData binds the bulletins from
 * Bulletin.GetIndexBulletin to the repeater; when there are none, it switches to the empty panel
 * with its language text. li_ItemDataBound then fills each row's link and, optionally, its date.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// 首页中公告显示的缓冲控件
	/// </summary>
	[PartialCaching(300, null, null, null, true)]//涉及数据：公告栏目
	public class IndexBulletin : CalveLiaControl,ILinkStyle
	{
		protected System.Web.UI.WebControls.Panel CurrentBulletinList;
		protected System.Web.UI.WebControls.Panel InexistenceBulletin;
		protected System.Web.UI.WebControls.Literal NoBulletin;
		protected System.Web.UI.WebControls.Literal MoreLink;
		protected System.Web.UI.WebControls.Repeater li;
		protected System.Web.UI.WebControls.Literal JoinDate;
		
		/// <summary>
		/// SubTextCount and TitleLength share this field. 0 means unset, and InitData replaces it
		/// with 12.
		/// </summary>
		private int subTextCount		= 0;
		private bool showDate			= false;
		
		#region 属性
		/// <summary>
		/// 标题长度
		/// </summary>
		public int SubTextCount
		{
			get{return subTextCount;}
			set{subTextCount = value;}
		}

		/// <summary>
		/// 标题长度
		/// </summary>
		public int TitleLength
		{
			set{subTextCount = value;}
			get{return subTextCount;}
		}
		
		/// <summary>
		/// 是否显示时间
		/// </summary>
		public bool ShowDate
		{
			set
			{
				// showDate is a bool, so this check always passes and the setter always assigns.
				if(showDate.GetType().ToString() == "System.Boolean")
				{
					showDate = value;
				}
			}
		}
		#endregion
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			InitData();
		}

		/// <summary>
		/// 初始化数据
		/// </summary>
		private void InitData()
		{
			if(subTextCount == 0)
			{
				subTextCount = 12;
			}
			
			TalleLor.Components.Business.Bulletin bulletin = new TalleLor.Components.Business.Bulletin();
			dataView = bulletin.GetIndexBulletin();
			if(dataView != null && dataView.Count > 0)
			{
				BinderRepeater(li,dataView);
			}
			else
			{
				// The null checks allow the markup to leave out either panel.
				if(CurrentBulletinList != null)
					CurrentBulletinList.Visible = false;
				if(InexistenceBulletin != null)
					InexistenceBulletin.Visible = true;
				BinderLiteral(NoBulletin,Language.Bulletin_List_Empty);
			}

			if(MoreLink != null)
			{
				// MoreLink receives the bulletin list link for page "1" as its text.
				MoreLink.Text =	UrlLink.GetBulletinListLink("1");
			}
		}
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private void InitializeComponent()
		{
			li.ItemDataBound += new RepeaterItemEventHandler(li_ItemDataBound);
		}
		#endregion

		/// <summary>
		/// 数据绑定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void li_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				DataRowView drv = (DataRowView)e.Item.DataItem;
				HtmlAnchor nb = (HtmlAnchor)e.Item.FindControl("BulletinLink");
				// The bulletin title is passed twice: as link text shortened by subTextCount and
				// again as the last argument. The link points to that bulletin's page.
				BinderHtmlAnchor(nb , drv["BulletinTitle"].ToString(),"../../" + UrlLink.GetBulletinLink(drv["BulletinID"].ToString()),subTextCount,true,drv["BulletinTitle"].ToString());
				if(showDate)
				{
					BinderLiteral((Literal)e.Item.FindControl("JoinDate"),Convert.ToDateTime(drv["JoinDate"]).ToShortDateString());
				}
			}
		}
}
}
