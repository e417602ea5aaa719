/*
 * Page base class that sets the folder layer to zero during init and, on each load, registers a
 * client script block. The block holds the current template name, the skin's default goods image
 * and two image handlers. The script text is built once and cached under a fixed key. Later
 * requests reuse that text, so template or skin changes show only after the entry leaves the
 * cache.
 */
using System;
using System.Security.Permissions;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TalleLor.Components.Utility;
using TalleLor.Components.Business;

namespace TalleLor.Components.WebBase
{
	public class CalveLiaWebPage : CalveLiaPage
	{

		protected override void OnInit(EventArgs e)
		{
			// Set before base.OnInit, so the base page and its controls already see layer zero.
			Utils.CurrentFolderLayer = 0;
			this.Load +=new EventHandler(Page_Load);
			base.OnInit(e);
		}



		private void Page_Load(object sender, EventArgs e) 
		{
			InitScript();
		}

		private void InitScript()
		{
			string cacheKey = "CalveLiaWebPage.InitScript";
			object o = TalleLor.Components.Utility.Cache.GetCache(cacheKey);
			StringBuilder builder = new StringBuilder();
			string script;
			if(o==null)
			{
				Config c = Config.Current;
				CYVORIASkin skin = CYVORIASkin.Current;
				// The values go into JavaScript string literals exactly as they are, so a quote in
				// either one ends the literal early.
				builder.Append("var CurrentSkinName = '"+c.CurrentTemplate+"';");
				builder.Append("var DefaultGoodsPic = '"+skin.DefaultGoodsImage+"';");
				// goodsImageError points a broken image at Skin/ plus the template plus the
				// default picture. setBigImageNewSize shrinks images larger than their MaxWidth
				// attribute and relies on Size and GetSizeForMax being defined in the page's
				// script.
				builder.Append(@"function goodsImageError(object)
{
	var o = null;
	if(window.event != null)o = window.event;
	if(o != null)
	{
		o.srcElement.onerror = null;
		o.srcElement.style.visibility = ""visible"";
		o.srcElement.src = ""Skin/"" + CurrentSkinName + DefaultGoodsPic;
		o.srcElement.onerror = null;
	}
}

function setBigImageNewSize(object)
{
	if(window.event == null)return;
	var src = window.event.srcElement;
	var maxWidth = src.attributes[""MaxWidth""];
	src.style.visibility = ""visible"";
	if(maxWidth != null)
	{
		maxWidth = parseInt(maxWidth.value);
		//alert(maxWidth);
		if(src.width > maxWidth || src.height > maxWidth)
		{
			var s = new Size(src.width,src.height);
			s = GetSizeForMax(s,maxWidth);
			if(s.Width != 0 && s.Height != 0)
			{
				src.width = s.Width;
				src.height = s.Height;
			}
			//src.width = 100;
			//src.height = 100;
			src.onerror = goodsImageError;
			if(!src.loaded)
			{
				src.loaded = true;
			}
			else
			{
				src.onload = null;
			}
			src.src = src.src;
		}
		//alert(src.width);
	}
}");
				script = builder.ToString();
				TalleLor.Components.Utility.Cache.AddCache(cacheKey,script,true);
			}
			else
			{
				script = o.ToString();
			}
			// Registration is keyed by page type and cacheKey, so the block is emitted at most
			// once per page.
			this.Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(),cacheKey,"<script>"+script+"</script>");
		}
	}
}
