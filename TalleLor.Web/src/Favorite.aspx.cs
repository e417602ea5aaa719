using System;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web
{
	/// <summary>
	/// 收藏商品（UrlLink.GetGoodsFavoriteLink）：把 ?gid 加入登录会员的收藏后回到 ?url；未登录时转到会员登录
	/// </summary>
	public class AddFavorite : CalveLiaWebPage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			TalleLor.Components.Business.User.CheckLogin();
			Favorite favorite = new Favorite();
			favorite.UserID = Utils.GetID(TalleLor.Components.Business.User.GetUserCookie(0));
			favorite.GoodsID = Utils.GetID(Request.QueryString["gid"]);
			favorite.Insert();
			Response.Redirect(Request.QueryString["url"]);
		}
	}
}
