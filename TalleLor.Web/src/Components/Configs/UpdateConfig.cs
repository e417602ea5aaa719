namespace TalleLor.Components.Configs
{
	/// <summary>
	/// 域名修改后提交更新时创建（后台“系统设置”）
	/// </summary>
	public class UpdateConfig
	{
	}
}
