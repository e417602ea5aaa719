namespace TalleLor.Components.WebBase
{
	/// <summary>
	/// 皮肤控件：分页样式
	/// </summary>
	public interface IPagerStyle
	{
		int PageSize { get; set; }
		int ShowPageCount { get; set; }
		int ShowCount { get; set; }
		bool HaveDropDownList { get; set; }
		bool HaveGo { get; set; }
	}
}
