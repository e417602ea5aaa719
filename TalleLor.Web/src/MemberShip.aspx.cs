using System;
using System.Web.UI;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web
{
	/// <summary>
	/// 会员中心：未登录转到登录页；?c 选择皮肤中的会员控件
	/// </summary>
	public class MemberShip : CalveLiaWebPage
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			TalleLor.Components.Business.User.CheckLogin();
			string conPath;
			switch (Request.QueryString["c"])
			{
				case "2":
					conPath = "Consignee.ascx";
					break;
				case "3":
					conPath = "MyFavorite.ascx";
					break;
				case "4":
					conPath = "MemberGiftCertificate.ascx";
					break;
				case "5":
					conPath = "EditPassword.ascx";
					break;
				case "6":
					conPath = "EditEmail.ascx";
					break;
				case "7":
					conPath = "EditConsignee.ascx";
					break;
				case "12":
					conPath = "NoticeMessageList.ascx";
					break;
				case "13":
					conPath = "MemberSendSiteMessage.ascx";
					break;
				case "14":
					conPath = "MemberViewSiteMessage.ascx";
					break;
				default:
					conPath = "OrderList.ascx";
					break;
			}
			this.Controls.Clear();
			Control control = Utils.GetSkinControl(this, conPath);
			this.Controls.Add(control);
		}
	}
}
