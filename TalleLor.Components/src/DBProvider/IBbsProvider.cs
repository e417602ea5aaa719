using System.Data;
using TalleLor.Components.Business;

namespace TalleLor.Components.DBProvider
{
	/// <summary>
	/// 论坛数据库接口（动网论坛用户的读取与同步）
	/// </summary>
	public interface IBbsProvider
	{
		/// <summary>
		/// 按用户名（Email）读取论坛用户
		/// </summary>
		DataRow GetDvUserInfo(string email);

		/// <summary>
		/// 在论坛中添加用户
		/// </summary>
		void SetUserInfoToDvBbs(DvBbs bbs);

		/// <summary>
		/// 更新论坛中的用户（按 OldUserName 查找）
		/// </summary>
		void UpdateUserInfoToBbsDv(DvBbs bbs);
	}
}
