/*
 * Page that swaps all of its content for one skin control. It uses SortList.ascx by default, or
 * the TemplateClass of the category named by a non-zero "gcid" query value, and loads it through
 * Utils.GetSkinControl.
 */
namespace TalleLor.Web
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components;
	using TalleLor.Components.Configs;
    using TalleLor.Components.Business;
	using TalleLor.Components.WebBase;
	using TalleLor.Components.Utility;

	/// <summary>
	///		商品分类字母排序后的列表
	/// </summary>
	public class SortList : CalveLiaWebPage
	{

		protected void Page_Load(object sender, EventArgs e)
		{
			LoadControl();
		}
		private void LoadControl()
		{
			// Existing controls are removed so that only the loaded skin control renders.
			this.Controls.Clear();
			Control ctl;
			string template="SortList.ascx";

			object o=this.Request.QueryString["gcid"]; 
			// A missing gcid means 0 and keeps the default template; a non-numeric value makes
			// Convert.ToInt32 throw FormatException.
			int gcid=(o==null)?0:Convert.ToInt32(o);

			if(gcid!=0)
			{
				Category category = new Category(gcid);
				
				template=category.TemplateClass;
			}
			
			ctl=Utils.GetSkinControl(this,template);
			this.Controls.Add(ctl);
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    

		}
	}
}
