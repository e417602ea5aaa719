/*
 * Shows a feeder's carrier statistics in a grid and hands off to AdminDownLoadCarrier.aspx for the
 * download. Page_Load reads FeederID, writes it and the full provider list into client script, and
 * then picks a mode from the op query value. Without op, the current data is loaded through
 * GetCarriersInfo and the Download button is offered. With op, the data for the RequestTime in the
 * query string is loaded and the re-download button is offered. The grid is rebound on every
 * request, so the click handlers, which run after Page_Load, check a freshly bound row count
 * before they redirect.
 */
namespace TalleLor.Web.Admin
{
    using System;
    using System.Web;
    using System.Data;
    using System.Text;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    using TalleLor.Components;
    using TalleLor.Components.WebBase;
    using TalleLor.Components.Business;
    using TalleLor.Components.Utility;
	/// <summary>
	///		AdminCarrierTotal 的摘要说明。
	/// </summary>
	public class AdminCarrierTotal : CalveLiaAdminPage
	{
		/// <summary>
		/// Set from the FeederID query value on each request and used by both data queries, the
		/// client script and the download links.
		/// </summary>
		protected int feederID = 0;
		protected DataTable dt = null;
		protected OrderForm _of=null;
		
        protected HtmlForm Form1;
		protected Button CarrierStat;
        /// <summary>
        /// 下载
        /// </summary>
		protected Button DownLoad;
        /// <summary>
        /// 重新下载
        /// </summary>
        protected Button ReDownLoad;
        /// <summary>
        /// 数据网格
        /// </summary>
		protected DataGrid dataGrid;
        /// <summary>
        /// 选择日期
        /// </summary>
		protected Label Label1;
        /// <summary>
        /// 选择时段
        /// </summary>
		protected Label Label2;
        /// <summary>
        /// 显示错误信息
        /// </summary>
        protected Label errorMessage;

		#region 初始化
		protected void Page_Load(object sender, System.EventArgs e)
		{
			this._of=new OrderForm();
			// Must run before LoadScript and the data loads, because they all read feederID.
			this.InitQueryString();
			this.LoadScript();
			this.CarrierStat.Attributes["onclick"]="cyvoriaSubmit()";

			// No op value means current statistics; any op value, whatever its content, switches
			// to history mode.
			if(Request.QueryString["op"]==null){
				this.ReDownLoad.Visible=false;
				this.CarrierStat.Visible=true;
				this.DownLoad.Visible=true;
				this.DownLoad.Attributes["onclick"]="alert('本次统计的商品，取货完成！');";
				// Stays disabled unless LoadData gets a non-null table back. The onclick alert
				// runs in the browser before the postback and does not cancel it.
				this.DownLoad.Enabled=false;

				this.LoadData();
			}else{
				this.ReDownLoad.Visible=true;
                this.CarrierStat.Visible = false;
                this.DownLoad.Visible = false;
                this.ReDownLoad.Attributes["onclick"] = "alert('本次查询的商品，再次取货完成！');";
                this.ReDownLoad.Enabled = true;

                this.LoadHistoryData();
			}
		}
		#region 初始化URL传来的数据
		private void InitQueryString()
		{
			// Utils.GetID is given -1 as its second argument, and the result goes into the client
			// script and the links as it is.
			this.feederID=Utils.GetID(Request.QueryString["FeederID"],-1);
		}
		#endregion
		#region  向页面注册客户端所用到的数据脚本
		private void LoadScript()
		{
			StringBuilder cyvoria=new StringBuilder();
			cyvoria.Append("<script>var con = new Array();\n");
			// feederID is an int, so it can go into the script literal unencoded; provider names
			// go through JavaScriptStringEncode so quotes or line breaks in them cannot end the
			// string early.
			cyvoria.Append("con['feederID'] = '" + this.feederID + "';");
			cyvoria.Append("con['feederString'] = '" + HttpUtility.JavaScriptStringEncode(this.getFeederString()) + "';");
			cyvoria.Append("</script>");
			// Registered under the key "con", so the block is emitted once per page even if this
			// runs more than once.
			this.RegisterStartupScript("con",cyvoria.ToString());

		}
		#region 获得配货人ID串
		private string getFeederString()
		{
			Components.Business.GoodsProvider gp=new Components.Business.GoodsProvider();
			DataTable tb=gp.GetGoodsProviders();
			StringBuilder sb=new StringBuilder();
			if(tb!=null)
			{
				foreach(DataRow row in tb.Rows)
				{
					gp=new Components.Business.GoodsProvider(row);
					// Each provider adds "ID|RealName,"; for provider 3 named X and provider 5
					// named Y the loop builds "3|X,5|Y,".
					sb.Append(gp.ID.ToString()+"|"+gp.RealName+",");
				}
			}
			string temp=sb.ToString();
			// The string is empty when the table is null or has no rows; otherwise the trailing
			// comma is cut, which gives "3|X,5|Y" in the example above.
			if(temp==null||temp.Length==0)
				return temp;
			else
				return temp.Substring(0, temp.Length-1);
		}

		#endregion

		#endregion
		#region 加载当日的数据
		private void LoadData()
		{
			this.dt=this._of.GetCarriersInfo(this.feederID);
			if(dt!= null)
			{
				this.dataGrid.DataSource=dt;
				this.dataGrid.DataBind();
				this.DownLoad.Enabled=true;//使下载按钮有效
			}
			else
			{
				errorMessage.Visible=true;
				errorMessage.Text="没有您要的数据！";
			}

		}
		#endregion

		#region 加载查询的数据
		private void LoadHistoryData()
		{
			string strRequestTime=Request.QueryString["RequestTime"];
			// A missing or non-date RequestTime returns here, so the grid is left unbound and no
			// message is shown.
			if(strRequestTime==null || !Utils.IsDate(strRequestTime))return;
			DateTime requestTime=Convert.ToDateTime(strRequestTime);
            this.dt = this._of.GetCarriersHistoryDetailInfo(this.feederID, requestTime);
			if(dt!= null)
			{
				this.dataGrid.DataSource=dt;
				this.dataGrid.DataBind();
			}
			else
			{
				errorMessage.Visible=true;
				errorMessage.Text="没有您要的数据！";
			}
		}
		#endregion
		#endregion
		#region 数据绑定所用到的
		private void dataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
			}
		}
		#endregion
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			this.InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.dataGrid.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dataGrid_ItemCreated);
			this.DownLoad.Click += new System.EventHandler(this.DownLoad_Click);
			this.ReDownLoad.Click +=new System.EventHandler(this.ReDownLoad_Click);
		}
		#endregion

		/// <summary>
		/// 设置数据网格的记录属性
		/// </summary>
		private void dataGrid_ItemCreated(object sender, DataGridItemEventArgs e)
		{
			// Colours every item except the header and footer, so pager and separator rows are
			// coloured too.
			if (e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
			{
				Utils.SetRowColor(e);
			}
	
		}
		private void DownLoad_Click(object sender, System.EventArgs e)
		{
            if (dataGrid.Items.Count > 0)
            {
                this.DownLoad.Enabled = false;
                // Only the feeder ID is passed on, so the download page looks up the current data
                // itself.
                Utils.Current.Response.Redirect("AdminDownLoadCarrier.aspx?feederID=" + feederID.ToString());
            }
            else
            {
                Utils.Current.Response.Write("<script>alert('抱歉，本次统计没有记录！')</script>");
            }
        }

		private void ReDownLoad_Click(object sender, System.EventArgs e)
		{
            if (dataGrid.Items.Count > 0)
            {
                this.DownLoad.Enabled = false;
                // Adds op=1 and forwards this page's RequestTime unchanged, so the download covers
                // the same point in history as the grid.
                Utils.Current.Response.Redirect("AdminDownLoadCarrier.aspx?op=1&feederID=" + feederID.ToString() + "&RequestTime=" + Request.QueryString["RequestTime"].ToString());
            }
            else
            {
                Utils.Current.Response.Write("<script>alert('抱歉，本次查询没有记录！')</script>");
            }
        }
		
	}

}
