/*
 * Storefront product page that clears its controls and adds exactly one skin control. With an
 * index query value it loads GoodsImage.ascx. Otherwise it loads ShowGoods.ascx, or, for a nonzero
 * gid, the file named by the template of the product's first category.
 */
using System;
using System.Web.UI;
using TalleLor.Components.WebBase;

namespace TalleLor.Web
{
	public class ShowGoods : CalveLiaWebPage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			LoadControl();
		}

		private void LoadControl()
		{
			// Clearing removes any controls declared in markup, leaving the skin control as the
			// only child.
			this.Controls.Clear();
			
			Control control;
			if(Request.QueryString["index"] == null)
			{
				object objID = Request.QueryString["gid"];
				// A missing gid gives 0 and the default ShowGoods.ascx. Non-numeric text makes
				// Convert.ToInt32 throw.
				int id = objID == null ? 0 : Convert.ToInt32(objID);
		
				string filename = "ShowGoods.ascx";
			
				if(id != 0)
				{	
					TalleLor.Components.Business.Product goods = new TalleLor.Components.Business.Product(id);

					TalleLor.Components.Business.Category goodsClass = new TalleLor.Components.Business.Category(goods.ClassID1);
					
					TalleLor.Components.Business.SkinConfig.GoodsClassTemplate tClass = new TalleLor.Components.Business.SkinConfig.GoodsClassTemplate(goodsClass.TemplateClass);

					filename = tClass.ShowGoodsFileName;

					// The loaded product is stored under "ShowGoods" before GetSkinControl loads
					// the control.
					TalleLor.Components.Utility.Cache.AddCurrent("ShowGoods",goods);
				}
				control = TalleLor.Components.Utils.GetSkinControl(this,filename);
			}
			else
			{
				control = TalleLor.Components.Utils.GetSkinControl(this,"GoodsImage.ascx");
			}
			
			this.Controls.Add(control);
		}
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
	}
}
