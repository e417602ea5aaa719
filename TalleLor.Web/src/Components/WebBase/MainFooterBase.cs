namespace TalleLor.Components.WebBase
{
	/// <summary>
	/// 页脚控件基类：首页以此查找页脚，找不到时执行 Utils.ExecuteNoFooter()
	/// </summary>
	public class MainFooterBase : CalveLiaControl
	{
	}
}
