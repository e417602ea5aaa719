namespace TalleLor.Components.Business
{
	/// <summary>
	/// 邮件模板类型，由 EmailFormat 对应到 CYVORIA_EmailFormat.EmailType 的名称
	/// </summary>
	public enum EmailTypes
	{
		/// <summary>
		/// 找回会员密码
		/// </summary>
		GetbackPassword,
		/// <summary>
		/// 用户订单生成
		/// </summary>
		OrderCreate,
		/// <summary>
		/// 留言回复
		/// </summary>
		RepeatLeaveword,
		/// <summary>
		/// 会员注册
		/// </summary>
		UserRegister,
		/// <summary>
		/// 店主收到款通知
		/// </summary>
		GetPayment,
		/// <summary>
		/// 店主发货通知
		/// </summary>
		Consignment
	}
}
