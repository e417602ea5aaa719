namespace TalleLor.Components.Business
{
	/// <summary>
	/// 会员Cookie的项，值为 User.GetUserCookie 的下标
	/// </summary>
	public enum UserCookieType
	{
		/// <summary>
		/// 会员名（登录Email）
		/// </summary>
		mUserName = 1
	}
}
