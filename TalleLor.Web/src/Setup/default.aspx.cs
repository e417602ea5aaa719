/*
 * Setup entry page that picks one step control from the step query value and the current database
 * type, then adds it on every request. An Access database uses the accessSetup1 and accessSetup2
 * controls, and any other type uses setup1 and setup2. Step 3 always loads setup3. For step 2 or
 * any other value, setup_over.ascx is shown instead once DataBaseIsInited reports true.
 */
using System;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
using TalleLor.Components;

namespace TalleLor.Web.Setup
{
	public class _default : PageBase
	{
		private void Page_Load(object sender, EventArgs e)
		{
			LoadStepControl();
		}
		
		private void LoadStepControl()
		{
			string Url;
			System.Web.UI.Control control;
			if(TalleLor.Components.Utils.GetCurrentDataBaseType() == TalleLor.Components.DataBaseType.Access)
			{
				// Any step value other than "2" or "3", including no value, falls to the default
				// branch, which shows the first step.
				switch(Request.QueryString["step"])
				{
					case "2":
						if(TalleLor.Components.Business.Config.DataBaseIsInited())
							Url = "Controls/setup_over.ascx";
						else
							Url = "Controls/accessSetup2.ascx";
						break;
					// Step 3 loads without checking whether the database is already initialized.
					case "3":
						Url = "Controls/setup3.ascx";
						break;
					default:
						if(TalleLor.Components.Business.Config.DataBaseIsInited())
							Url = "Controls/setup_over.ascx";
						else
							Url = "Controls/accessSetup1.ascx";
						break;
				}
			}
			else
			{
				switch(Request.QueryString["step"])
				{
						
					case "2":
						if(TalleLor.Components.Business.Config.DataBaseIsInited())
							Url = "Controls/setup_over.ascx";
						else
							Url = "Controls/setup2.ascx";
						break;
					case "3":
						Url = "Controls/setup3.ascx";
						break;
					default:
						if(TalleLor.Components.Business.Config.DataBaseIsInited())
							Url = "Controls/setup_over.ascx";
						else
							Url = "Controls/setup1.ascx";
						break;
				}
			}
			control = this.LoadControl(Url);
			this.Controls.Add(control);
		}
		override protected void OnInit(EventArgs e)
		{
			// CurrentFolderLayer is set before InitializeComponent and base.OnInit, so it is
			// already 1 while they run and when the step control loads.
			Utils.CurrentFolderLayer = 1;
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
