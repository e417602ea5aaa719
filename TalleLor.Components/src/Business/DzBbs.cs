using System;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// Discuz 论坛
	/// </summary>
	public class DzBbs : BbsBase
	{
		public DzBbs()
		{
		}
	}
}
