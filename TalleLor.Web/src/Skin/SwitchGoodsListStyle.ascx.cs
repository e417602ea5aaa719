using System;
using System.Web.UI.WebControls;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// 商品列表样式切换：Style1..Style3 分别链接到第 0..2 种列表样式
	/// </summary>
	public class SwitchGoodsListStyle : CalveLiaControl
	{
		protected HyperLink Style1;
		protected HyperLink Style2;
		protected HyperLink Style3;

		/// <summary>
		/// 设置跳转地址模板
		/// </summary>
		/// <param name="urlTemplate">地址模板，样式编号处为 $sId$</param>
		public void SetNavigationUrls(string urlTemplate)
		{
			Style1.NavigateUrl = "../../" + urlTemplate.Replace("$sId$", "0");
			Style2.NavigateUrl = "../../" + urlTemplate.Replace("$sId$", "1");
			Style3.NavigateUrl = "../../" + urlTemplate.Replace("$sId$", "2");
		}
	}
}
