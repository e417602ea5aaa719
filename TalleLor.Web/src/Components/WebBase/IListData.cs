namespace TalleLor.Components.WebBase
{
	/// <summary>
	/// 皮肤控件：列表显示条数
	/// </summary>
	public interface IListData
	{
		int ListCount { set; }
	}
}
