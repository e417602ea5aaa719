namespace TalleLor.Components.Business
{
	/// <summary>
	/// 管理员权限名称。值是 Admin.AuthorityArray 中的位置，与 Admin.AuthName 一一对应。
	/// </summary>
	public enum AuthorityName
	{
		/// <summary>
		/// 数据库备份与恢复
		/// </summary>
		AdminData,
		/// <summary>
		/// 文章分类管理
		/// </summary>
		Admin_ArticleClass,
		/// <summary>
		/// 供货商发货记录
		/// </summary>
		All,
		/// <summary>
		/// 添加、修改商品
		/// </summary>
		AllGoodsOperator,
		/// <summary>
		/// 公告管理
		/// </summary>
		BulletinManagement,
		/// <summary>
		/// 缓存管理
		/// </summary>
		CacheAdmin,
		/// <summary>
		/// 压缩数据库
		/// </summary>
		CompactMdb,
		/// <summary>
		/// 留言管理
		/// </summary>
		LeaveWordManage,
		/// <summary>
		/// 文章管理
		/// </summary>
		ManageArticle,
		/// <summary>
		/// 添加、修改商品分类
		/// </summary>
		ManageClass,
		/// <summary>
		/// 商品分类管理
		/// </summary>
		ManageGoodsCategory,
		/// <summary>
		/// 帮助管理
		/// </summary>
		ManageHelp,
		/// <summary>
		/// 友情链接管理
		/// </summary>
		ManageLink,
		/// <summary>
		/// 查看订单详情
		/// </summary>
		Member,
		/// <summary>
		/// 添加、修改文章分类
		/// </summary>
		NewsManage,
		/// <summary>
		/// 在线支付设置
		/// </summary>
		OnlinePaySetting,
		/// <summary>
		/// 调查选项管理
		/// </summary>
		OperateResearchItems,
		/// <summary>
		/// 添加、修改配送方式
		/// </summary>
		OperateSendMethod,
		/// <summary>
		/// 订单统计
		/// </summary>
		OrderFormManage,
		/// <summary>
		/// 商品销售统计
		/// </summary>
		OrderInfo,
		/// <summary>
		/// 订单与配送方式管理
		/// </summary>
		OrderManage,
		/// <summary>
		/// 修改密码
		/// </summary>
		OriginalPassword,
		/// <summary>
		/// 支付方式管理
		/// </summary>
		PaymentView,
		/// <summary>
		/// 商品评论管理
		/// </summary>
		ProductView,
		/// <summary>
		/// 发布公告
		/// </summary>
		SendBulletin,
		/// <summary>
		/// 网站配置
		/// </summary>
		SiteAdmin,
		/// <summary>
		/// 调查管理
		/// </summary>
		SurveyManage,
		/// <summary>
		/// 会员组管理
		/// </summary>
		System,
		/// <summary>
		/// 会员管理
		/// </summary>
		UserManage,
		/// <summary>
		/// 系统帮助管理
		/// </summary>
		管理系统帮助
	}
}
