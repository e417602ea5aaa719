using System;
using System.Data;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;
using System.Web.UI;
using TalleLor.Components.Business.Configs;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// SiteMap 的摘要说明。
	/// </summary>
	public class SiteMap :CalveLiaControl,IPagerStyle
	{
        protected System.Web.UI.WebControls.Panel Paging;
		protected System.Web.UI.WebControls.DataList LinkList;


        private int pageSize = 100;
        public int PageSize
        {
            get
            {
                return pageSize;
            }
            set
            {
                pageSize = value;
            }
        }


        private int showCount = 9;
        public int ShowPageCount
        {
            get
            {
                return ShowCount;
            }
            set
            {
                ShowCount = value;
            }
        }
        public int ShowCount
        {
            get
            {
                return showCount;
            }
            set
            {
                showCount = value;
            }
        }


        private bool haveDropDownList = true;
        public bool HaveDropDownList
        {
            get
            {
                return haveDropDownList;
            }
            set
            {
                haveDropDownList = value;
            }
        }


        private bool haveGo = true;
        public bool HaveGo
        {
            get
            {
                return haveGo;
            }
            set
            {
                haveGo = value;
            }
        }


		protected void Page_Load(object sender, System.EventArgs e)
		{
			LoadData();
		}

        private void LoadData()
        {

            DataTable dt = TalleLor.Components.Business.SiteMap.GetAllLink();
            dataView = dt.DefaultView;

            if (Paging != null) Paging.Controls.AddAt(0, Pagination.Paging( HaveDropDownList, HaveGo));
            Pagination PagerInfo = new Pagination();
            PagerInfo.PageSize = pageSize;
            PagerInfo.PageNumber = showCount;
            string Url = UrlLink.GetSiteMap("$Page$");
            PagerInfo.RepeaterDataBind(LinkList, dataView, Paging, Url);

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
            if (LinkList != null) LinkList.ItemDataBound += new DataListItemEventHandler(LinkList_ItemDataBound);

		}
		#endregion

        private void LinkList_ItemDataBound(object sender, DataListItemEventArgs e)
        {

            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {

                DataRowView drv = (DataRowView)e.Item.DataItem;
                BinderLink(drv, (System.Web.UI.WebControls.HyperLink)e.Item.FindControl("Link"));

            }
        }
        private void BinderLink(DataRowView _drv, System.Web.UI.WebControls.HyperLink hl)
        {
            if (hl != null)
            {
                hl.NavigateUrl = _drv["NavigateUrl"].ToString() == "" ? "" : "../../" + _drv["NavigateUrl"].ToString();
                hl.Text = _drv["Text"].ToString();
                hl.ToolTip = _drv["ToolTip"].ToString();
            }
        }
	}
}
