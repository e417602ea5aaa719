using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// 会员等级信息（由皮肤标记决定内容）
	/// </summary>
	public class UserGradeInfo : CalveLiaControl
	{
	}
}
