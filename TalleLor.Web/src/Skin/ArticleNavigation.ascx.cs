using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// 文章导航（由皮肤标记决定内容）
	/// </summary>
	public class ArticleNavigation : CalveLiaControl
	{
	}
}
