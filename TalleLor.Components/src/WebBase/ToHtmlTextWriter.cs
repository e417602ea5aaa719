using System;
using System.Web;

namespace TalleLor.Components.WebBase
{
	/// <summary>
	/// 把表单的 action 改写为请求的原始地址，回发后仍停留在改写前的网址
	/// </summary>
	internal class ToHtml32TextWriter : System.Web.UI.Html32TextWriter
	{
		private string url;
		public ToHtml32TextWriter(System.IO.TextWriter writer) : base(writer)
		{
			url = HttpContext.Current.Request.RawUrl;
		}

		public override void WriteAttribute(string name, string value, bool fEncode)
		{
			if (url != null && String.Compare(name, "action", true) == 0)
				value = url;

			base.WriteAttribute(name, value, fEncode);
		}
	}

	/// <summary>
	/// rewrite form's action field
	/// </summary>
	internal class ToHtmlTextWriter : System.Web.UI.HtmlTextWriter
	{
		private string url;
		public ToHtmlTextWriter(System.IO.TextWriter writer) : base(writer)
		{
			url = HttpContext.Current.Request.RawUrl;
		}

		public override void WriteAttribute(string name, string value, bool fEncode)
		{
			if (url != null && String.Compare(name, "action", true) == 0)
				value = url;

			base.WriteAttribute(name, value, fEncode);
		}
	}
}
