using System;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 添加、修改控件说明（ControlManage.aspx?op=1|2&amp;id=），保存后转到该控件的说明页（op=3）
	/// </summary>
	public class ControlEdit : CalveLiaControl
	{
		protected TextBox name, pageCommand, explan, reference, instance, backup;
		protected Button save;
		private TalleLor.Components.Business.Control.UserControl uc;

		protected void Page_Load(object sender, EventArgs e)
		{
			uc = new TalleLor.Components.Business.Control.UserControl(Utils.GetID());
			if (!IsPostBack)
			{
				name.Text = uc.Name;
				pageCommand.Text = uc.PageCommand;
				explan.Text = uc.Explan;
				reference.Text = uc.Reference;
				instance.Text = uc.Instance;
				backup.Text = uc.Backup;
			}
		}

		protected void save_Click(object sender, EventArgs e)
		{
			uc.Name = name.Text;
			uc.PageCommand = pageCommand.Text;
			uc.Explan = explan.Text;
			uc.Reference = reference.Text;
			uc.Instance = instance.Text;
			uc.Backup = backup.Text;
			if (uc.ID == 0)
			{
				uc.Insert();
				Response.Redirect("ControlManage.aspx");
			}
			else
			{
				uc.Update();
				Response.Redirect("ControlManage.aspx?op=3&id=" + uc.ID);
			}
		}
	}
}
