/*
 * Lists the stored instant-messenger contacts as links on page load. IM.GetAllIM(true) fills the
 * inherited dt table, which is bound to QQRepeater. When at least one row is shown, a client
 * script is registered that sets window.haveQQ. For each data row, the row is wrapped in an IM
 * object, and an HTML link with a status image is written into the "QQNumber" literal, with the
 * format chosen by IMType.
 */
namespace TalleLor.Web.Skin{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using TalleLor.Components;
    using TalleLor.Components.WebBase;
	using TalleLor.Components.Business;
	using TalleLor.Components.Utility;
	/// <summary>
	///	显示系统中所有有效的QQ号码
	/// </summary>
	public class QQList : CalveLiaControl
	{
		protected System.Web.UI.WebControls.Repeater QQRepeater;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			this.LoadData();
		}

		/// <summary>
		/// 加载数据
		/// </summary>
		private void LoadData()
		{
			TalleLor.Components.Business.IM im = new TalleLor.Components.Business.IM();
			// dt is a field of the base control; a null result skips both the binding and the
			// script registration.
			this.dt = im.GetAllIM(true);
			if(dt != null)
			{
				this.QQRepeater.DataSource = dt;
				this.QQRepeater.DataBind();
				if(this.QQRepeater.Items.Count != 0)
				{
					// Registering under the fixed key "QQCount" emits the script once per page,
					// even if several of these controls render rows.
					this.Page.RegisterClientScriptBlock("QQCount","<script>window.haveQQ = true;</script>");
				}
			}
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
			if(this.QQRepeater != null)
				this.QQRepeater.ItemDataBound +=new RepeaterItemEventHandler(QQRepeater_ItemDataBound);
		}
		#endregion

		#region 过程
		/// <summary>
		/// 在数据绑定显示中
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void QQRepeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// Header, footer and separator items are skipped, since only item rows carry a
				// DataRowView.
				TalleLor.Components.Business.IM im = new TalleLor.Components.Business.IM((System.Data.DataRowView)e.Item.DataItem);
				Literal QQNumber = (Literal)e.Item.FindControl("QQNumber");
				// Only types 1, 2 and 3 write any text; any other IMType leaves the literal with
				// its markup content.
				switch(im.IMType)
				{
					case 1://webim
						QQNumber.Text = "<a target=blank href=tencent://message/?uin=" + im.IMNumber + "&Site=" + im.IMName + "&Menu=yes>"
							+"<img border=\"0\" SRC=http://wpa.qq.com/pa?p=1:" + im.IMNumber 
							+ ":"+ im.ShowMode+ " alt=\""+im.ImageTip+"\">"+ im.IMName +"</a>";
						break;
					case 2://taobao
						QQNumber.Text = "<a target=\"_blank\" href=\"http://amos1.taobao.com/msg.ww?v=2&uid=" + im.IMNumber + "&s="+im.ShowMode.ToString() + "\"><img border=\"0\" src=\"http://amos1.taobao.com/online.ww?v=2&uid="+im.IMNumber+"&s="+im.ShowMode.ToString()+"\" alt=\""+im.ImageTip+"\" />"+im.IMName+"</a>";
						break;
					case 3://Yahoo
						QQNumber.Text = "<a href=\"http://edit.yahoo.com/config/send_webmesg?.target="+ im.IMNumber + "&.src=pg\"><img border=0 src=\"http://opi.yahoo.com/online?u="+im.IMNumber+"&m=g&t=2&l=cn\">"+im.IMName+"</a>";
						break;
				}
			}
		}

		#endregion

	}
}
