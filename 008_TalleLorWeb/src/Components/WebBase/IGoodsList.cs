namespace TalleLor.Components.WebBase
{
	/// <summary>
	/// 皮肤控件：商品列表的显示方式
	/// </summary>
	public interface IGoodsList
	{
		string ShowMode { get; set; }
		string FrontShowMode { get; set; }
		int FrontCount { get; set; }
		bool IsBigImage { get; set; }
		int BigImageMaxWidth { get; set; }
		int IntroTextCount { get; set; }
	}
}
