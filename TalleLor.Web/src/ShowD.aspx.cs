/*
 * Renders one advertisement by id as either an image link or raw content, and sets a 404 status
 * when no id is given.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;
namespace TalleLor.Web
{
	/// <summary>
	/// ShowD 的摘要说明。
	/// </summary>
	public class ShowD : CalveLiaWebPage
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			int id = Utils.GetID();
			if (id == 0)
			{
				// The status is set but the request is not ended, so the page still renders, with
				// nothing added.
				this.Response.StatusCode=404;
			}
			else
			{
				TalleLor.Components.Business.Advertisement ad=new TalleLor.Components.Business.Advertisement(id);
				// An ad is added only while switched on, strictly between its start and end times,
				// and in mode 1; otherwise the page stays empty.
				if(ad.IsShow&&ad.StartTime<DateTime.Now&&ad.EndTime>DateTime.Now&&ad.ADMode==1)
				{
					if(ad.ADType==0)//图片类型的广告
					{
						HyperLink link=new HyperLink();
						// The link target goes through GetFixedADImageUrl, and both link and image
						// carry the ad title as tooltip.
						link.NavigateUrl=TalleLor.Components.Business.Advertisement.GetFixedADImageUrl(ad.LinkUrl);
						link.ToolTip=ad.Title;

						System.Web.UI.WebControls.Image img=new System.Web.UI.WebControls.Image();
						img.ImageUrl=ad.ImgUrl;
						img.ToolTip=ad.Title;
						link.Controls.Add(img);
						this.Controls.Add(link);
					}
					else//浮动内容类型的广告
					{
						// The ad's content is added as a LiteralControl, so its markup is written
						// out as stored.
						LiteralControl lit=new LiteralControl(ad.Content);
						this.Controls.Add(lit);
					}
				}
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
			
		}
		#endregion
	}
}
