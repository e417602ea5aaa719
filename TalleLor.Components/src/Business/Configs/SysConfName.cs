namespace TalleLor.Components.Business.Configs
{
	/// <summary>
	/// Config.SystemConfigs 的项名，以名称存于 CYVORIA_Config.SystemConfig
	/// </summary>
	public enum SysConfName
	{
		/// <summary>供货商资料的加密版本</summary>
		CurrentEneryptVersion,
		/// <summary>加密的CD-Key</summary>
		EncryKey,
		/// <summary>用户标识</summary>
		UserKey,
		/// <summary>上次发送队列邮件的时间</summary>
		LastSendEmailDate,
		/// <summary>发送队列邮件的间隔（分钟）</summary>
		SendEmailPeriods,
		/// <summary>每次发送的邮件数</summary>
		SendEmailCount,
		/// <summary>上次提交数据的时间</summary>
		LastSubmitDate,
		/// <summary>提交数据的周期（天）</summary>
		Periods,
		/// <summary>版本期限类型</summary>
		VerTime,
		/// <summary>版本到期时间</summary>
		VerLimitTime,
		/// <summary>授权类型</summary>
		WarrantType,
		/// <summary>授权到期时间</summary>
		WarrantOverDate
	}
}
