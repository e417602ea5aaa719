using System;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// 商品扩展属性：op=1 添加/修改/删除（GoodsExtendAdd），其余列表（GoodsExtendView）。
	/// </summary>
	public class GoodsExtend : CalveLiaAdminPage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			Controls.Add(LoadControl(Request.QueryString["op"] == "1" ? "Ascx/GoodsExtendAdd.ascx" : "Ascx/GoodsExtendView.ascx"));
		}
	}
}
