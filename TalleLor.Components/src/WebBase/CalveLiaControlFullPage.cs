using System;
using System.Web.UI.HtmlControls;

namespace TalleLor.Components.WebBase
{
	/// <summary>
	/// 作为整页内容的皮肤控件：可设置页面标题、关键字和描述
	/// </summary>
	public class CalveLiaControlFullPage : CalveLiaControl
	{
		/// <summary>
		/// 页面类型，由各整页控件给出（首页 1，商品中心 4，登录 6……）
		/// </summary>
		protected virtual int PageType
		{
			get { return 0; }
		}

		protected void BinderTitle(string title)
		{
			if (Page.Header != null)
				Page.Title = title;
		}

		protected void BinderKeywords(string keywords)
		{
			BinderMeta("keywords", keywords);
		}

		protected void BinderDescription(string description)
		{
			BinderMeta("description", description);
		}

		private void BinderMeta(string name, string content)
		{
			if (Page.Header == null)
				return;
			HtmlMeta meta = new HtmlMeta();
			meta.Name = name;
			meta.Content = content;
			Page.Header.Controls.Add(meta);
		}
	}
}
