using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// 商品扩展属性搜索（由皮肤标记决定内容）
	/// </summary>
	public class GoodsExtendSearch : CalveLiaControl
	{
	}
}
