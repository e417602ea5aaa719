namespace TalleLor.Components.Business.Configs
{
	/// <summary>
	/// Config.BasicInfo 的项名，以名称存于 CYVORIA_Config.BasicConfig
	/// </summary>
	public enum BasicConfigNames
	{
		/// <summary>网站名称</summary>
		SiteName,
		/// <summary>网站简称</summary>
		sSiteName,
		/// <summary>网站标题</summary>
		SiteTitle,
		/// <summary>网站网址</summary>
		SiteUrl,
		/// <summary>网站关键字</summary>
		SiteKeywords,
		/// <summary>网站描述</summary>
		SiteDescription,
		/// <summary>程序说明（RSS描述）</summary>
		ProgramDesc,
		/// <summary>版权信息</summary>
		Copyright,
		/// <summary>后台的首页地址</summary>
		HomeAddress,
		/// <summary>备案证书号</summary>
		CertNumber,
		/// <summary>备案证书文件名</summary>
		CertFileName,
		/// <summary>首页标题</summary>
		IndexTitle,
		/// <summary>首页关键字</summary>
		IndexMetaKeywords,
		/// <summary>首页描述</summary>
		IndexDescription,
		/// <summary>首页公告数</summary>
		IndexBulletinCount,
		/// <summary>首页最新商品数</summary>
		IndexRecentGoodsCount,
		/// <summary>首页推荐商品数</summary>
		IndexRecommendGoodsCount,
		/// <summary>首页特价商品数</summary>
		IndexSaleGoodsCount,
		/// <summary>搜索每页条数</summary>
		SearchPageSize,
		/// <summary>网店开关，"1" 开</summary>
		ShopOnOff,
		/// <summary>关店原因</summary>
		OffReason,
		/// <summary>Email 是否隐藏</summary>
		EmailHide,
		/// <summary>Email 通知</summary>
		EmailNotify,
		/// <summary>无库存商品的处理，"2" 不显示</summary>
		ProcessLackGoods,
		/// <summary>是否显示统计</summary>
		ShowStat,
		/// <summary>填写收货人时是否需要登录，"1" 需要</summary>
		Consignee2NeedLogin,
		/// <summary>是否启用静态地址，"1" 启用</summary>
		EnableRewrite,
		/// <summary>在线客服QQ列表</summary>
		QQListString,
		/// <summary>SMTP服务器</summary>
		SmtpServerName,
		/// <summary>SMTP用户名</summary>
		SmtpUserName,
		/// <summary>SMTP密码</summary>
		SmtpPassword,
		/// <summary>邮件组件，"0" 默认</summary>
		UseJmail,
		/// <summary>网站地图生成周期（天）</summary>
		BuildMapPeriods,
		/// <summary>上次生成网站地图的时间</summary>
		LastBuildMapTime,
		/// <summary>数据文件占用空间</summary>
		SystemDataSpaceSize,
		/// <summary>图片占用空间</summary>
		SystemImageSpaceSize,
		/// <summary>总占用空间</summary>
		SystemSumSpaceSize,
		/// <summary>上传文件是否重命名，"1" 是</summary>
		UploadFileRename,
		/// <summary>上传文件是否重命名（同 UploadFileRename）</summary>
		重命名上传文件 = UploadFileRename,
		/// <summary>商品图片宽度</summary>
		GoodsPhotoWidth,
		/// <summary>商品图片高度</summary>
		GoodsPhotoHeight,
		/// <summary>是否填充商品图片</summary>
		IsFillPhoto,
		/// <summary>填充颜色</summary>
		FillPhotoColor,
		/// <summary>是否打水印，"1" 是</summary>
		IsOpenWaterMark,
		/// <summary>水印类型，"0" 文字，"1" 图片</summary>
		WaterType,
		/// <summary>水印文字</summary>
		WaterString,
		/// <summary>水印字体</summary>
		WaterFont,
		/// <summary>水印字号</summary>
		WaterSize,
		/// <summary>水印颜色</summary>
		WaterColor,
		/// <summary>文字水印位置</summary>
		WaterPosition,
		/// <summary>水印图片</summary>
		WaterImage,
		/// <summary>图片水印位置</summary>
		WaterImagePosition,
		/// <summary>水印透明度</summary>
		WaterTransparence
	}
}
