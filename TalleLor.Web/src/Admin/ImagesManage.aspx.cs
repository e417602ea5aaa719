using System;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// 上传图片管理：加载 ImageList.ascx（其分页、排序链接都指向本页）
	/// </summary>
	public class ImagesManage : CalveLiaAdminPage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			Controls.Add(LoadControl("Ascx/ImageList.ascx"));
		}
	}
}
