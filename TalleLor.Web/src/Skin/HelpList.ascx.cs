using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// 一个帮助分类（?classid）的帮助列表，CalveLiaHelpCenter.aspx?type=2 载入
	/// </summary>
	public class HelpList : CalveLiaControlFullPage
	{
		protected Literal ClassName;
		protected Repeater Helps;

		protected void Page_Load(object sender, EventArgs e)
		{
			int classID = Utils.GetID(Request.QueryString["classid"]);
			HelpCategory category = new HelpCategory(classID);
			BinderTitle(category.Name);
			BinderLiteral(ClassName, category.Name);
			Helps.ItemDataBound += new RepeaterItemEventHandler(Helps_ItemDataBound);
			BinderRepeater(Helps, new Help().GetClassHelps(classID));
		}

		private void Helps_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				drv = (DataRowView)e.Item.DataItem;
				BinderHtmlAnchor((HtmlAnchor)e.Item.FindControl("HelpLink"), drv["HelpTitle"].ToString(), "../../" + UrlLink.GetHelpLink(drv["HelpID"].ToString()), false);
			}
		}
	}
}
