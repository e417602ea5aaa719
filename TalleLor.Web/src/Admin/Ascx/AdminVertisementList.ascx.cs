/*
 * Lists advertisements in a grid and lets the administrator toggle whether each ad is shown. Each
 * row is formatted from an Advertisement built over that row. The grid is rebound on every load
 * and again after each command, and the row formatter stores the ad id that the toggle handler
 * reads back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;


namespace TalleLor.Web.Admin.Ascx
{
    /// <summary>
    /// AdminVertisementList 的摘要说明。
    /// </summary>
    public class AdminVertisementList : CalveLiaControl
    {
        /// <summary>
        /// InitData sets this to a new instance, and each bound row replaces it, so after binding
        /// it holds the last row's ad. The toggle depends only on the id argument.
        /// </summary>
        Advertisement ad;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.DataGrid AList;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            InitData();
        }

        void InitData()
        {
            ad = new Advertisement();
            AList.DataSource = ad.GetAdvertisementsForTable();
            AList.DataBind();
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
            AList.ItemCommand += new DataGridCommandEventHandler(AList_ItemCommand);
            AList.ItemDataBound+=new DataGridItemEventHandler(AList_ItemDataBound);
        }
        #endregion

        private void AList_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            string command=e.CommandName.ToLower();
            switch(command)
            {
                case "isshow":
                    ad.SwitchIsShow(Convert.ToInt32(e.CommandArgument));
                    break;
                default:
                    break;
            }
            // Rebinds so the icon shows the new state.
            InitData();
        }

        private void AList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if(e.Item.ItemType==ListItemType.AlternatingItem || e.Item.ItemType==ListItemType.Item)
            {
                DataRowView data=(DataRowView)e.Item.DataItem;
                ad=new Advertisement(data.Row);
                // Pop-goods ads show their name and a dash. Other modes look up display texts by
                // mode index and by position index.
                if(ad.ADMode==(int)MyEnums.ADMode.PopGoods)
                {
                    e.Item.Cells[0].Text=ad.Name;
                    e.Item.Cells[1].Text=" - ";
                }
                else
                {
                    e.Item.Cells[0].Text=Advertisement.ShowType[ad.ADMode];
                    e.Item.Cells[1].Text=Advertisement.Positioin[ad.ShowPositioin];
                }
                e.Item.Cells[2].Text=ad.StartTime.ToShortDateString();
                e.Item.Cells[2].ToolTip=ad.StartTime.ToString();
                // Start dates still in the future and end dates already past are shown in red,
                // with the full date and time as the tooltip.
                if(ad.StartTime>DateTime.Now) e.Item.Cells[2].ForeColor=System.Drawing.Color.Red;
                e.Item.Cells[3].Text=ad.EndTime.ToShortDateString();
                e.Item.Cells[3].ToolTip=ad.EndTime.ToString();
                if(ad.EndTime<DateTime.Now) e.Item.Cells[3].ForeColor=System.Drawing.Color.Red;
                // The first control in the fifth cell is taken as the toggle button, and its
                // argument carries the ad id for AList_ItemCommand.
                LinkButton isShow=(LinkButton) e.Item.Cells[4].Controls[0];
                if(isShow!=null)
                {
                    isShow.CommandArgument=ad.ID.ToString();
                    isShow.Text=ad.IsShow?"<img title='显示' src='Images/icon_yes.gif' />":"<img title='不显示' src='Images/ico_no.gif' />";
                }
                HyperLink edit=(HyperLink) e.Item.FindControl("edit");
                if(edit!=null)
                {
                    edit.NavigateUrl="../AdminVertisementEdit.aspx?id="+ad.ID.ToString();
                }
                edit=(HyperLink) e.Item.FindControl("del");
                if(edit!=null)
                {
                    // Deletion goes through the edit page with ty=del, after a browser confirm
                    // dialog.
                    edit.NavigateUrl="../AdminVertisementEdit.aspx?ty=del&id="+ad.ID.ToString();
                    edit.Attributes["onclick"]="return confirm('您确定要删除此广告吗？');"; 
                }
            }
        }
    }
}
