using System;
using System.Web.UI.WebControls;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 一个调查的选项列表（ResearchItem.aspx?ResearchID= 默认加载）：修改、删除转到 ResearchItem.aspx?op=1（AddResearchItem）
	/// </summary>
	public class ViewResearchItems : CalveLiaControl
	{
		protected DataGrid itemList;
		protected HyperLink add;

		protected void Page_Load(object sender, EventArgs e)
		{
			int researchID = TalleLor.Components.Utils.GetID(Request.QueryString["ResearchID"]);
			add.NavigateUrl = "../ResearchItem.aspx?op=1&cid=" + researchID;
			itemList.DataSource = new TalleLor.Components.Business.Research(researchID).GetResearchItems();
			itemList.DataBind();
		}
	}
}
