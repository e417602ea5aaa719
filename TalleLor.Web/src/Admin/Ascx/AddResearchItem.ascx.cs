/*
 * Lets an admin add, edit or delete one research item and attach it to a research chosen from a
 * dropdown. Every request loads the research list, then uses the ResearchItemID query value to get
 * either a blank item or the stored one, so the OK click knows whether to insert or update. The
 * form fields are filled from the item only on the first load. The cid query value preselects a
 * research and also picks the list page that Back returns to after any save or delete.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
using TalleLor.Components.Configs;

namespace TalleLor.Web.Admin.Ascx
{
	public class AddResearchItem : TalleLor.Components.WebBase.CalveLiaControl
	{
		#region UI Controls
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DropDownList ddlResearch;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.TextBox txtResearchItemDescrip;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.CheckBox isShow;
		protected System.Web.UI.WebControls.CheckBox isSelected;
		protected System.Web.UI.WebControls.Button buttonOK;
		protected System.Web.UI.WebControls.Label LblMessage;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		#endregion

		#region private data
		/// <summary>
		/// InitRS replaces this on every request; an ID of zero marks an item that is not yet
		/// stored.
		/// </summary>
		ResearchItem researchItem = new ResearchItem();
		private int cid=0;
		#endregion

		#region Events
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			cid=Utils.GetID(Request.QueryString["cid"]);
			// Both steps also run on postbacks, so researchItem is again the loaded item when
			// buttonOK_Click chooses between Insert and Update.
			Initddl();
			InitRS();
			if(!IsPostBack)
			{
				InitAttribute();
			}
		}
		#endregion

		#region Deal
		private void Initddl()
		{
			Research r = new Research();
			ddlResearch.DataSource = r.GetAllResearch();
			ddlResearch.DataTextField="Name";
			ddlResearch.DataValueField="ID";
			ddlResearch.DataBind();

			string v=cid.ToString();
			// With no cid, no item is marked and the list keeps its default first entry; with cid
			// 4, the item whose value is "4" is selected.
			if(v!="0")
			{
				for(int i=0;i<ddlResearch.Items.Count;i++)
				{
					if(ddlResearch.Items[i].Value==v)
					{
						ddlResearch.Items[i].Selected=true;
					}
				}
			}
			// When no research exists, the written script shows an alert and sends the browser to
			// Research.aspx?op=1 to create one first.
			if (ddlResearch.Items.Count==0)
				Utils.Write("<script>alert('您还没有添加调查，请先添加！');location='Research.aspx?op=1'</script>");
		}
		
		private void InitRS()
		{
			int id = Utils.GetID(Request.QueryString["ResearchItemID"]);
			//判断是否查询方式进来
			if(id == 0)
			{
				researchItem = new ResearchItem();
			}
			else
			{
				researchItem = new ResearchItem(id);
				// dt=1 turns an edit link into a delete; Back redirects at once, so the button
				// text change below is not reached.
				if(Request.QueryString["dt"]=="1")
				{
					researchItem.Delete() ;
					Back();
				}
				buttonOK.Text = "更新";
			}
		}

		private void Back()
		{
			Response.Redirect("ResearchItem.aspx?researchID="+cid);
		}

		//如果是修改初始化时修改属性调查
		private void InitAttribute()
		{
			// A stored parent overrides the cid preselection made in Initddl.
			if(researchItem.Parent.ID > 0)
			{
				ddlResearch.SelectedValue = researchItem.Parent.ID.ToString();
			}
			txtResearchItemDescrip.Text = researchItem.Content;
			if(researchItem.IsShow == true)
			{
				isShow.Checked = true;
			}
			else
			{
				isShow.Checked = false;
			}
			if(researchItem.IsSelect == true)
			{
				isSelected.Checked = true;
			}
			else
			{
				isSelected.Checked = false;
			}
		}
		#endregion	

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion

		#region Event
		protected void buttonOK_Click(object sender, System.EventArgs e)
		{
			researchItem.ResearchID = Convert.ToInt32(ddlResearch.SelectedValue);
			researchItem.Content = txtResearchItemDescrip.Text;

			// Without a cid, the list shown afterwards is the one for the chosen research; for
			// example, research 5 leads to ResearchItem.aspx?researchID=5.
			if(cid==0)	cid=researchItem.ResearchID;
			if(isShow.Checked == true)
			{
				researchItem.IsShow = true;
			}
			else
			{
				researchItem.IsShow = false;
			}
			if(isSelected.Checked == true)
			{
				researchItem.IsSelect = true;
			} 
			else
			{
				researchItem.IsSelect = false;
			}
			//插入更新
			if(researchItem.ID == 0)
			{
				researchItem.Insert();
				Back();
			}
			else
			{
				researchItem.Update();
				Back();
			}
		}
		#endregion
	}
}
