/*
 * A host page that picks one user control from the op query value and adds it to the page. Values
 * 1 to 7 select the edit, key, key-change and GetKey controls, and any other or missing value
 * shows GoodsProviderView.ascx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
using TalleLor.Components.Configs;

namespace TalleLor.Web.Admin
{
	public class GoodsProvider : CalveLiaAdminPage
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
            this.SmartNavigation = false;
			InitControl();
		}
		private void InitControl()
		{
			string act=Request.QueryString["op"];
			string ascxName="GoodsProviderView.ascx";
			switch(act)
			{
				case "1":  ascxName ="GoodsProviderEdit.ascx";break;
				case "2":  ascxName ="GoodsProviderKey.ascx";break;
				case "3":  ascxName ="GoodsProviderKeyChange1.ascx";break;
				case "4":  ascxName ="GoodsProviderKeyChange2.ascx";break;
				case "5":  ascxName ="GoodsProviderKeyChange3.ascx";break;
               case "6": ascxName="GetKey.ascx";break;
				case "7": ascxName="GoodsProviderKeyChange4.ascx";break;

            }
			ascxName="Ascx/" +ascxName;
			// A dynamically added control has to be recreated on every request for its postback
			// events and view state to work, which is why this runs on each load.
			Control c=LoadControl(ascxName);
			this.Controls.Add(c);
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
