namespace TalleLor.Components.Business
{
	/// <summary>
	/// 后台页面用到的枚举
	/// </summary>
	public class MyEnums
	{
		/// <summary>
		/// 广告方式（Advertisement.ADMode，下标同 Advertisement.ShowType）
		/// </summary>
		public enum ADMode
		{
			PopGoods = 4
		}

		/// <summary>
		/// 订单状态（OrderForm.State，见 OrderForm.OrderStates3）
		/// </summary>
		public enum OrderState
		{
			All = 0,
			Ordered = 1,
			OrderedEnsure = 2,
			Send = 4,
			Cancel = 5
		}

		/// <summary>
		/// 订单统计图的数值：订单数，否则为金额
		/// </summary>
		public enum ShowChart
		{
			OrderCount = 0
		}
	}
}
