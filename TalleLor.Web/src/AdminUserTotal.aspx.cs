/*
 * Shows registered-user counts as bars in a grid, either by year, by month of one year or by day
 * of one month, optionally for one user group. Page_Load reads UserYear, UserMonth and UserGroup
 * and passes them to client script. LoadData then totals the counts, finds the largest one, pads
 * gaps through checkedData and binds. dataGrid_ItemDataBound uses the percent set in LoadData to
 * size each bar.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;

namespace TalleLor.Web
{
	/// <summary>
	/// UserTotal 的摘要说明。
	/// </summary>
	public class AdminUserTotal : CalveLiaAdminPage
	{
		protected int UserMonth,UserYear,UserGroup;
		private int UserSum = 0;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DataGrid dataGrid;
		protected System.Web.UI.WebControls.Label errorMessage;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			InitQueryString();
			LoadScript();

			LoadData();
		}

		private void InitQueryString()
		{
            // A 0 in UserMonth or UserYear selects the wider view, and a 0 in UserGroup means all
            // groups.
            UserMonth = Utils.GetID(Request.QueryString["UserMonth"], DateTime.Now.Month);
            UserYear = Utils.GetID(Request.QueryString["UserYear"], DateTime.Now.Year);
            UserGroup = Utils.GetID(Request.QueryString["UserGroup"], 0);
		}

		private void LoadScript()
		{
			System.Text.StringBuilder scriptSB = new System.Text.StringBuilder();
			scriptSB.Append("<script>var con = new Array();\n");
			scriptSB.Append("con['UserYear'] = '"+ UserYear +"';");
			scriptSB.Append("con['UserMonth'] = '"+ UserMonth +"';");
			scriptSB.Append("con['UserGroup'] = '"+ UserGroup +"';");
			scriptSB.Append("con['UserGroupString'] = '" +getUserGroupString() + "';");
			scriptSB.Append("</script>");
			RegisterStartupScript("con",scriptSB.ToString());
		}

		private string getUserGroupString()
		{
			UserGroup ugp = new UserGroup();
			DataTable dt = ugp.GetAllUserGroupsInfo();
			StringBuilder sb = new StringBuilder();
			if(dt != null)
			{
				foreach(DataRow dr in dt.Rows)
				{
                    // Each group becomes "id|name,", so rows (1,A) and (2,B) give "1|A,2|B,". The
                    // trailing comma is cut below, and an empty table returns "".
                    sb.Append(dr["GroupID"].ToString() + "|" + dr["GroupName"].ToString() + ",");
				}
			}
			string s = sb.ToString();
			if(s == null || s.Length <= 1)return s;
			return s.Substring(0,s.Length - 1);
		}

		private string getHeaderText()
		{
			string s = "";
			// Mirrors the row labels: a set month gives a year-and-month title, a year alone gives
			// a year title, and neither gives an overall title.
			if(UserMonth == 0)
			{
				if(UserYear == 0)
				{
					s = "总统计表";
				}
				else
				{
					s = UserYear.ToString() + "年统计表";
				}
			}
			else
			{
				s = UserYear.ToString() + "年" + UserMonth.ToString() +"月统计表";
			}
			s += " - ";
			if(UserGroup == 0)
			{
				s += "全部";
			}
			else
			{
				UserGroup group = new UserGroup(UserGroup);
				s += group.Name.ToString();
			}
			return s;
		}

		private float maxValue = 0;
		/// <summary>
		/// percent scales counts so the largest one maps to 400 pixels; it stays 1 when every count
		/// is 0.
		/// </summary>
		private float percent = 1;

		private void LoadData()
		{
			User user = new User();
			DataTable dt = user.GetCount(UserGroup,UserYear,UserMonth);
			if(dt != null)
			{
				float c;
				foreach(DataRow dr in dt.Rows)
				{
					c = Convert.ToSingle(dr["Count"]);
					// Summed before checkedData, so the padding zero rows never change the total.
					UserSum += (int)c;
					if(c > maxValue)maxValue = c;
				}

				dt = checkedData(dt);
				if(maxValue > 0)
				{
					// For example, a largest count of 50 gives percent 8, so a row with 10 users
					// gets a bar 10*8+3 = 83 pixels wide.
					percent = 400/maxValue;
				}
				dataGrid.Columns[1].HeaderText = getHeaderText() + "(注册会员：" + UserSum.ToString() + "个)";
				dataGrid.DataSource = dt;
				dataGrid.DataBind();
			}
			else
		{
			errorMessage.Visible = true;
			errorMessage.Text = "没有您要的数据！";
		}
		}

		private DataTable checkedData(DataTable dt)
		{
			DataTable newtable = dt.Clone();

			//1:年;2:月;
			int flag = 0;
			// flag 0 keeps the table as returned, 1 pads it to twelve months, and 2 pads days up
			// to the largest Day present.
			if(UserMonth == 0)
			{
				if(UserYear == 0)
				{
					
				}
				else
				{
					flag = 1;
				}
			}
			else
			{
				flag = 2;
			}

			if(flag == 1)
			{
				// For each month from 1 to 12, copies the matching row's first three columns or
				// adds (UserYear, month, 0). Data only for March therefore yields twelve rows,
				// eleven of them zero.
				for(int i = 1;i <= 12;i++)
				{
					DataRow newr = newtable.NewRow();
					bool a = false;

					foreach(object o in dt.Rows)
					{
						DataRow r = (DataRow)o;
						if(r["Month"].ToString() == i.ToString())
						{
							newr[0] = r[0];
							newr[1] = r[1];
							newr[2] = r[2];
							newtable.Rows.Add(newr);
							a = true;

							break;
						}
					}
					if(!a)
					{
						newr[0] = UserYear;
						newr[1] = i;
						newr[2] = 0;

						newtable.Rows.Add(newr);
					}
				}
			}
			else if(flag == 2)
			{
				int m = 0;
				foreach(DataRow each in dt.Rows)
				{
					int a = Convert.ToInt32(each["Day"]);
					if(a > m)m = a;
				}
				
				
				// Days run only up to the largest Day in the data. With rows for days 3 and 7,
				// days 1 to 7 appear, and days 1, 2, 4, 5 and 6 get zero counts.
				for(int i = 1;i <= m;i++)
				{
					DataRow newr = newtable.NewRow();
					bool a = false;

					foreach(object o in dt.Rows)
					{
						DataRow r = (DataRow)o;
						if(r["Day"].ToString() == i.ToString())
						{
							newr[0] = r[0];
							newr[1] = r[1];
							newr[2] = r[2];
							newr[3] = r[3];
							newtable.Rows.Add(newr);
							a = true;

							break;
						}
					}
					if(!a)
					{
						newr[0] = UserYear;
						newr[1] = UserMonth;
						newr[2] = i;
						newr[3] = 0;
				
						newtable.Rows.Add(newr);
					}
				}
			}
			else
			{
				newtable = dt;
			}

			return newtable;
		}

		private void dataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.AlternatingItem|| e.Item.ItemType == ListItemType.Item )
			{

				DataRowView DRV=(DataRowView)e.Item.DataItem;
				string id = "";
				if(UserMonth == 0)
				{
					if(UserYear == 0)
					{
						id = DRV["Year"].ToString() + "年";
					}
					else
					{
						id = DRV["Month"].ToString() + "月";
					}
				}
				else
				{
					id = DRV["Day"].ToString() + "日";
				}
				float count = (float)Convert.ToInt32(DRV["Count"]);
				float id1 = count;
				id1 = Convert.ToSingle(DRV["count"]);
				
				e.Item.Cells[0].Text = id;
				Image img = (Image)e.Item.Cells[1].FindControl("img");
				if(img != null)
				{
					// The width is count times percent plus 3, so even a zero count shows a
					// 3-pixel bar.
					img.Width = Unit.Pixel(Convert.ToInt32(id1 * percent)+3);
				}
				LiteralControl l = new LiteralControl();
				l.Text = count.ToString();
				l.Text = "(" + count + ")";
				e.Item.Cells[1].Controls.Add(l);
			}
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
			this.dataGrid.ItemDataBound += new DataGridItemEventHandler(dataGrid_ItemDataBound);

		}
		#endregion
	}
}
