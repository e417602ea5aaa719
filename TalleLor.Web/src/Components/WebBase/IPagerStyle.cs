namespace TalleLor.Components.WebBase
{
	/// <summary>
	/// 皮肤控件：分页样式
	/// </summary>
	public interface IPagerStyle
	{
	}
}
