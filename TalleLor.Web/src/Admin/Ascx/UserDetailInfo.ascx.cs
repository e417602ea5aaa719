using System;
using System.Web.UI.WebControls;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 会员的详细资料（UserInfo.aspx?state=3&amp;UserID=）
	/// </summary>
	public class UserDetailInfo : CalveLiaControl
	{
		protected Label userName, sex, birthday, identityCard, country, state, city, address, zipCode, homeTelphone, mobile;

		protected void Page_Load(object sender, EventArgs e)
		{
			TalleLor.Components.Business.UserDetail d = new TalleLor.Components.Business.UserDetail(Convert.ToInt32(Request.QueryString["UserID"]));
			userName.Text = d.UserName;
			sex.Text = d.Sex;
			birthday.Text = d.Birthday;
			identityCard.Text = d.IdentityCard;
			country.Text = d.Country;
			state.Text = d.State;
			city.Text = d.City;
			address.Text = d.Address;
			zipCode.Text = d.ZipCode;
			homeTelphone.Text = d.HomeTelphone;
			mobile.Text = d.Mobile;
		}
	}
}
