using System;
using System.Web;
using TalleLor.Components;
using TalleLor.Components.WebBase;

namespace TalleLor.Web
{
	/// <summary>
	/// 帮助中心
	/// </summary>
	public class HelpCenter : CalveLiaWebPage
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			LoadControl();
		}

		#region LoadControl
		/// <summary>
		/// 根据传入的不同的值,
		/// 加载帮助的头,
		/// 或者 具体的帮助项信息.
		/// </summary>
		private void LoadControl()
		{
            System.Web.UI.Control control;
			this.Controls.Clear();
			string conPath;
			if (Request.QueryString["type"] != null)
			{
				switch (Request.QueryString["type"])
				{
					case "2":
						conPath = "HelpList.ascx";
						break;
					case "3":
						conPath = "HelpItem.ascx";
						break;
					default:
						conPath = "HelpCenter.ascx";
						break;
				}
			}
			else
			{
				conPath = "HelpCenter.ascx";
			}
			control = Utils.GetSkinControl(this,conPath);		
			this.Controls.Add(control);
		}
		#endregion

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
