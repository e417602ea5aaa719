/*
 * Two small enums naming goods image pages and skin link kinds.
 */
namespace TalleLor.Web.Skin
{
	public enum GoodsImagePageName
	{
		ShowGoodsPage = 0,
		GoodsImagePage = 1,
	}

	public enum SkinLinkType
	{
		Text = 0,
		Image = 1,
	}
}
