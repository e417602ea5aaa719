/*
 * Sends carrier information for one feeder as an Excel download. Without "op" it fetches current
 * carrier data and adds the present time to each row. With "op" it reads the history for the given
 * RequestTime. The grid is bound and SetCarriers runs for the feeder. gb2312 headers then mark the
 * rendered grid as an attachment named by date and feeder.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// AdminDownLoadCarrier 的摘要说明。
	/// </summary>
	public class AdminDownLoadCarrier : CalveLiaAdminPage
	{
		protected System.Web.UI.WebControls.DataGrid dataGrid;
		private int feederID;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			feederID = (int)TalleLor.Components.Utils.GetID(Request.QueryString["FeederID"],-1);
			OrderForm orderForm = new OrderForm();
			DataTable dt;
			string str_RequestTime;
			DateTime dt_RequestTime= DateTime.Now;

			if (Request.QueryString["op"]==null)
			{
				dt = orderForm.GetCarriersInfo(feederID);
				if ( dt != null)
				{
					// Current rows get an added RequestTime column filled with the present time,
					// one value per row.
					dt.Columns.Add(new DataColumn("RequestTime",typeof(DateTime)));

					for (int i = 0 ; i < dt.Rows.Count ; ++i)
					{
						dt.Rows[i]["RequestTime"] = DateTime.Now;
					}
				}
			}
			else
			{
				str_RequestTime = Request.QueryString["RequestTime"];
				// A missing or invalid time returns before any download headers are added.
				if (str_RequestTime == null || !TalleLor.Components.Utils.IsDate(str_RequestTime)) return;

				dt_RequestTime = Convert.ToDateTime(str_RequestTime);
				dt = orderForm.GetCarriersHistoryDetailInfo(feederID,dt_RequestTime);
			}


			if (dt !=null)
			{
				this.dataGrid.DataSource = dt;
				this.dataGrid.DataBind();
			}
			// Runs whether or not any rows were found.
			orderForm.SetCarriers(feederID);
			Response.Charset="gb2312";   
			Response.ContentEncoding=System.Text.Encoding.GetEncoding("gb2312");  
			// Example: feeder 12 gives "<date> - 12.xls", with the date taken from dt_RequestTime.
			string strFileName=dt_RequestTime.ToShortDateString() + 
									   " - " + feederID.ToString()+  ".xls";    
			Response.AddHeader("Content-Disposition","attachment; filename="+ strFileName);
			Response.ContentType="application/vnd.ms-excel";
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
