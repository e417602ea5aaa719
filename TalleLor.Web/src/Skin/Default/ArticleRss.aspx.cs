using System;
using TalleLor.Components.Business;
using TalleLor.Components.Business.Configs;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin.Default
{
	/// <summary>
	/// ArticleRss 的摘要说明。
	/// </summary>
	public class ArticleRss : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		public int id=1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			News news = new News();
			string ArticleClassID = "2";
			if (ArticleClassID == null && ArticleClassID.Equals(""))
			{
			news.ClassIDStr = "0";			
				
			}
			else
			{
				news.ClassIDStr ="1"; 
			}
			news.ListCount =10;

			Response.ContentType="text/xml";
			Response.End();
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
