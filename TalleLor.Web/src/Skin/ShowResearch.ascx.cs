/*
 * Shows a poll and its results. Page_Load loads the current Research and binds the vote count of
 * each visible item to a results grid through LoadData. It then fills either a radio list or a
 * checkbox list with the options, depending on the poll's Type. A cookie value decides whether the
 * voting area or the results area is visible. LoadData fills the shared scaling fields before
 * binding, and dataGrid_ItemDataBound reads them to size each bar and percentage.
 * SubmitButton_Click turns the selection into a comma-joined id string, records it once per
 * cookie, and redirects to the same URL so the page reloads with the cookie set.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;
using TalleLor.Components.Utility;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// 问卷调查控件。
	/// </summary>
	public class ShowResearch : CalveLiaControl
	{
		/// <summary>
		/// The skin may provide either ResearchList or dataGrid; every binding and visibility step
		/// uses ResearchList when it exists and falls back to dataGrid otherwise.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid ResearchList;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder2;
		protected System.Web.UI.WebControls.Literal ResearchContent;
		protected System.Web.UI.WebControls.DataGrid dataGrid; 
		protected System.Web.UI.WebControls.Literal ResearchThanks;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
		protected System.Web.UI.WebControls.Label LblResearchTitle;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList;
		protected System.Web.UI.WebControls.CheckBoxList CheckBoxList;
		protected System.Web.UI.WebControls.Button SubmitButton;

		/// <summary>
		/// Set at the start of Page_Load; SubmitButton_Click depends on it because the Load event
		/// runs before the postback click event.
		/// </summary>
		Research rs = null;
		/// <summary>
		/// ChooseSum is the total of all counts and maxValue is the largest single count; both are
		/// filled by LoadData before any row is bound.
		/// </summary>
		int ChooseSum = 0;
		float maxValue = 0f;
		/// <summary>
		/// percent is pixels per vote for the result bar and pers is percent per vote; they keep 1
		/// and 100 when every count is zero.
		/// </summary>
		float percent=1f;
		float pers = 100f;
		/// <summary>
		/// Width in pixels that the largest result bar is scaled to; changed through ImageWidth.
		/// </summary>
		private int imageWidth = 50;

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Event handlers are attached here so they are in place before the Load and postback click
		/// events fire.
		/// </summary>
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
			if(ResearchList==null)
				this.dataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dataGrid_ItemDataBound);
			else
                this.ResearchList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dataGrid_ItemDataBound);
            
			this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);

		}
		#endregion

		/// <summary>
		/// Runs on every request, including postbacks: the results are rebound each time, while the
		/// option lists are filled only on the first load.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
        {
            rs = Research.Current;
			// LoadData runs before the HaveError check and hides the whole control itself when it
			// gets no table.
			LoadData(rs.GetResearchItemByIsShow());

			// The cookie is set to "1" after a vote; from then on the voting area and button are
			// hidden and only the results show.
			if(Cookie.GetCookie("IsResearched")=="1")
			{
				PlaceHolder1.Visible=false;
				PlaceHolder2.Visible=true;
				SubmitButton.Visible=false;
			}
			else 
			{
				PlaceHolder1.Visible=true;
				PlaceHolder2.Visible=false;
				SubmitButton.Enabled=true;
			}

			if(!rs.HaveError)
			{
				LblResearchTitle.Text="    "+rs.Content.ToString();
				// An empty ShowedItems array hides the whole control, even though the list setup
				// below still runs.
				if(rs.ShowedItems.Length==0)this.Visible=false;
				//check or radio
				if(rs.Type==0)
				{
					CheckBoxList.Visible=false;
					RadioButtonList.Visible=true;
					// Filling the list only on the first load lets a postback keep the posted
					// selection in view state, and SubmitButton_Click reads that selection.
					if(!Page.IsPostBack)
						BinderRadioButtonList(rs.ShowedItems);
				}
				else
				{
					RadioButtonList.Visible=false;
					CheckBoxList.Visible=true;
					if(!Page.IsPostBack)
						BinderCheckBoxList(rs.ShowedItems);
				}
			}
			else 
			{
				this.Visible=false;
			}


		}



		// 加载数据
		private void LoadData(DataTable _dt)
		{
			// A null table hides the control and leaves the scaling fields at their defaults.
			if(_dt!=null)
			{
				
				//	累加所有调查结果值
				float selectValue;
				foreach(DataRow theRow in _dt.Rows)
				{
					// The count is read as a float for the maximum, but the truncated integer is
					// what ChooseSum adds up.
					selectValue = Convert.ToSingle(theRow["ChooseCount"]);
					ChooseSum +=(int)selectValue;
					
					//求最大值
					if(selectValue>maxValue)
						maxValue = selectValue;
				}

				//防止除0溢出
				if(maxValue>0)
				{
					// Example: ImageWidth 50 and maxValue 20 give 2.5 pixels per vote; a total of
					// 40 votes gives pers = 2.5 percent per vote. The maxValue > 0 guard keeps
					// both divisions from running when every count is zero.
					percent = ImageWidth/maxValue;
					pers = 100f/ChooseSum; 
				}
				
				ResearchContent.Text=rs.Content;
				ResearchThanks.Text=Language.ResearchThanks;
				// The bind raises dataGrid_ItemDataBound for each row, which reads percent and
				// pers, so the scaling above must be done first.
				if(ResearchList==null)
				{
					dataGrid.DataSource=_dt;
					dataGrid.DataBind(); 
				}
				else
				{
					ResearchList.DataSource=_dt;
					ResearchList.DataBind(); 
				}
				
			}
			else 
			{
				this.Visible=false;
			}
		}

		/// <summary>
		/// Builds one result row: the option text, a bar whose width is proportional to the votes,
		/// the raw count and, if the template has it, the percentage.
		/// </summary>
		private void dataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only data rows are handled; header, footer and separator rows carry no DataRowView.
			if(e.Item.ItemType==ListItemType.AlternatingItem || e.Item.ItemType==ListItemType.Item)
			{
				DataRowView rowv=(DataRowView) e.Item.DataItem;
				string theGoodsText = rowv["Content"].ToString();
				float theGoodsCount = Convert.ToInt32(rowv["ChooseCount"]);
				float selected=theGoodsCount;
				// The text goes into an ItemText literal if the template has one, otherwise
				// straight into the first cell.
				Literal itemText=(Literal)e.Item.FindControl("ItemText"); 
				if(itemText==null)
				{
					e.Item.Cells[0].Text = theGoodsText;
				}
				else
				{
					itemText.Text=theGoodsText;
				}
				// 显示图片
				Image ResultImage = (Image) e.Item.FindControl("img");
				if(ResultImage==null)
					ResultImage=(Image)e.Item.FindControl("ResultImage");

				if (ResultImage!=null)
				{
					// Example: 20 votes at 2.5 pixels per vote gives 53 pixels; zero votes still
					// gives a 3-pixel bar.
					ResultImage.Width = Convert.ToInt32(selected*percent)+3;//显示最小值为3
				}
				Literal countText=(Literal)e.Item.FindControl("Count");
				if(countText==null)
					countText=new Literal();

				countText.Text=theGoodsCount.ToString();
				countText.Text="("+theGoodsCount+")";

				// The count literal, whether found or newly made, is placed in the second cell
				// only when the row has more than one cell.
				if(e.Item.Cells.Count>1)
					e.Item.Cells[1].Controls.Add(countText);
				
				countText=(Literal)e.Item.FindControl("Percent");
				if(countText!=null)
				{
					// Example: pers 2.5 with 8 votes renders "(20.00)".
					countText.Text="("+(pers*theGoodsCount).ToString("0.00")+")";
				}

				
				
			}
		}
		/// <summary>
		/// Each checkbox takes its option's IsSelect flag as its preselection, so several may start
		/// checked. The item ID becomes the value that SubmitButton_Click sends.
		/// </summary>
		private void BinderCheckBoxList(ResearchItem[]  ris) 
		{

			CheckBoxList.ClearSelection();
			for(int i=0;i<ris.GetLength(0);i++)
			{
				ListItem li=new ListItem();
				li.Selected=ris[i].IsSelect;
				li.Text=ris[i].Content;
				li.Value=ris[i].ID.ToString();
				CheckBoxList.Items.Add(li);
			}
		}
		/// <summary>
		/// A radio list allows one choice, so only the first option whose IsSelect is true is
		/// preselected and later flagged options start unchecked.
		/// </summary>
		private void BinderRadioButtonList(ResearchItem[] ris) 
		{
			bool hasSelected=false;
			RadioButtonList.ClearSelection();
			for(int i=0;i<ris.Length;i++)
			{
				ListItem li=new ListItem();
				li.Selected=false;
				if(hasSelected==false) 
				{
					if(ris[i].IsSelect==true) 
					{
						hasSelected=true;
						li.Selected=true;
					}
				}
					
				li.Text=ris[i].Content;
				li.Value=ris[i].ID.ToString();
				RadioButtonList.Items.Add(li);
			}
		}

        /// <summary>
        /// The submitted string always starts with "0,". Type 1 with IDs 3 and 7 checked gives
        /// "0,3,7" after the trailing comma is cut; Type 0 with ID 5 gives "0,5". No selection, or
        /// any other Type, ends up as "0".
        /// </summary>
        private void SubmitButton_Click(object sender, EventArgs e)
        {
            string values = "0,";
            int j;

            if (rs.Type == 1)
            {
                for (j = 0; j < CheckBoxList.Items.Count; j++)
                {
                    if (CheckBoxList.Items[j].Selected == true)
                    {
                        values = values + CheckBoxList.Items[j].Value + ",";
                    }
                }

                if (values == "0,")
                {
                    values = "0";
                }
                else
                {
                    values = values.Substring(0, values.Length - 1);
                }
            }
            else if (rs.Type == 0)
            {
                for (j = 0; j < RadioButtonList.Items.Count; j++)
                {
                    if (RadioButtonList.Items[j].Selected == true)
                    {
                        values += RadioButtonList.Items[j].Value;
                    }
                }
            }

            if (values == "0,")
            {
                values = "0";
            }

            //需要防止重复投票
            if (Cookie.GetCookie("IsResearched") != "1")
            {
                rs.ResearchUpdateForInc(values);
                rs.ResearchUpdateForIncBySelf();

                Cookie.SetCookie("IsResearched", "1");

                // Reloads the counts so the scaling fields and grid reflect the vote just
                // recorded.
                LoadData(rs.GetResearchItemByIsShow());
            }
            if (ResearchList != null)
            {
                ResearchList.Visible = true;
            }
            else
            {
                dataGrid.Visible = true;
            }
            
            PlaceHolder1.Visible = false;
            // The redirect makes the browser issue a fresh GET, so the next render comes from
            // Page_Load with the cookie already set and the results shown.
            Response.Redirect(Request.Url.ToString());
        }


		#region 自定义
		/// <summary>
		/// The setter only accepts values from 11 to 999; anything else is ignored and the previous
		/// width stays.
		/// </summary>
		public int ImageWidth
		{
			get
			{
				return imageWidth;
			}
			set
			{
				if(value>10 && value<1000)
					imageWidth = value;
			}
		}
		/// <summary>
		/// Alias of ImageWidth with the same range check.
		/// </summary>
		public int MaxImageWidth
		{
			get
			{
				return ImageWidth;
			}
			set
			{
				ImageWidth = value;
			}
		}

		#endregion
	
	}

}
