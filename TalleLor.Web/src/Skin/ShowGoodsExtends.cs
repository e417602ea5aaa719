/*
 * Renders a product's extended attributes through a name/value template taken from the
 * GoodsExtends literal's own text. Page_Load loads the product from the gid query value and calls
 * InitGoodsExtends, which can also be called directly with a product. The Extends property, a
 * comma list, limits which attribute names are shown.
 */
using System;

namespace TalleLor.Web.Skin
{

	/// <summary>
	///		ShowGoodsExtends 的摘要说明。
	/// </summary>
	public class ShowGoodsExtends : TalleLor.Components.WebBase.CalveLiaControl
	{
		//扩展属性
		private string[] extends;
		public string Extends
		{
			get
			{
				// Read this only after Extends has been set; with no value the array is null, and
				// String.Join throws.
				return String.Join(",",extends);
			}
			set
			{
				extends = value.Split(',');
			}
		}
		protected System.Web.UI.WebControls.Literal GoodsExtends;

	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			int gid = TalleLor.Components.Utils.GetID(Request.QueryString["gid"]);
			// A gid of 0 skips rendering, and the template literal keeps its raw text.
			if(gid != 0)
			{
				TalleLor.Components.Business.Product gs=new TalleLor.Components.Business.Product(gid);
				InitGoodsExtends(gs);
			}
		}
		
		public void InitGoodsExtends(TalleLor.Components.Business.Product g)
		{
			//extends
			System.Text.StringBuilder strExtends =new System.Text.StringBuilder();
			string ExtendsModel = "";
			if(this.GoodsExtends != null) ExtendsModel = this.GoodsExtends.Text;
			for(int i=0;i<g.Extends.Length;i++)
			{
				bool isDisplay = false;
				// With no filter set, every attribute is shown; names match case-insensitively, so
				// "color" selects Color.
				if(extends != null)
				{
					for(int j=0;j<extends.Length;j++)
					{
						if(String.Compare(g.Extends[i].Name,extends[j],true) == 0)
						{
							isDisplay = true;
							break;
						}
					}
				}
				else
				{
					isDisplay = true;
				}
				// Empty values are skipped. For example, the template "$Name$: $Value$<br>" with
				// Size and "10 cm" gives "Size: 10&nbsp;cm<br>".
				if(g.Extends[i].Value != "" && isDisplay)
				{
					strExtends.Append(ExtendsModel.Replace("$Name$",g.Extends[i].Name).Replace("$Value$",g.Extends[i].Value.Replace("\n","\n<br>").Replace(" ","&nbsp;")));
				}
			}
			// SplitForValue characters become plain spaces after the &nbsp; replacement, so they
			// stay ordinary spaces in the output.
			if(this.GoodsExtends != null)this.GoodsExtends.Text = strExtends.ToString().Replace(TalleLor.Components.Business.ProductExtend.SplitForValue,' ');
		}

		
		#region Web 窗体设计器生成的代码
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

		}
		#endregion
	}
}
