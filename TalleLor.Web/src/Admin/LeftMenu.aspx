<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.LeftMenu" %>
<html>
<head><title>菜单</title></head>
<body>
<form id="Form1" runat="server">
<p>商品</p>
<ul>
<li><a href="AddGoods.aspx" target="main">添加商品</a></li>
<li><a href="ViewGoods.aspx" target="main">商品列表</a></li>
<li><a href="AdminClass.aspx" target="main">商品分类</a></li>
<li><a href="AddClass.aspx" target="main">添加分类</a></li>
<li><a href="GoodsExtend.aspx" target="main">商品扩展属性</a></li>
<li><a href="AdminComment.aspx" target="main">商品评论</a></li>
<li><a href="GoodsProvider.aspx" target="main">供货商</a></li>
<li><a href="GoodsProvider.aspx?op=6" target="main">导出本机密钥</a></li>
<li><a href="GoodsProvider.aspx?op=3" target="main">导入供货商密钥</a></li>
<li><a href="GoodsProvider.aspx?op=5" target="main">用本机密钥加密</a></li>
<li><a href="AdminSalesPromotion.aspx" target="main">促销活动</a></li>
<li><a href="AdminSalesPromotionResult.aspx" target="main">促销结果</a></li>
<li><a href="AdminGiftCertificate.aspx" target="main">礼券</a></li>
</ul>
<p>订单</p>
<ul>
<li><a href="AdminOrderForm.aspx" target="main">订单</a></li>
<li><a href="AdminSendMethod.aspx" target="main">配送方式</a></li>
<li><a href="AddSendMethod.aspx" target="main">添加配送方式</a></li>
<li><a href="AdminPayMent.aspx" target="main">支付方式</a></li>
<li><a href="AdminOnlinePay.aspx" target="main">在线支付</a></li>
<li><a href="AdminCarrierTotal.aspx" target="main">供货商发货</a></li>
<li><a href="AdminCarrierHistory.aspx" target="main">发货记录</a></li>
</ul>
<p>统计</p>
<ul>
<li><a href="AdminSaleCount.aspx" target="main">销售统计</a></li>
<li><a href="AdminGoodsTotal.aspx" target="main">商品统计</a></li>
<li><a href="AdminOrderTotal.aspx" target="main">订单统计</a></li>
<li><a href="AdminUserTotal.aspx" target="main">会员统计</a></li>
</ul>
<p>会员</p>
<ul>
<li><a href="AdminUser.aspx" target="main">会员</a></li>
<li><a href="UserGroup.aspx" target="main">会员组</a></li>
<li><a href="UserInfo.aspx" target="main">会员资料</a></li>
<li><a href="AdminSiteMessage.aspx" target="main">站内信</a></li>
</ul>
<p>内容</p>
<ul>
<li><a href="AdminArticle.aspx" target="main">文章</a></li>
<li><a href="AdminArticleClass.aspx" target="main">文章分类</a></li>
<li><a href="AddArticleClass.aspx" target="main">添加文章分类</a></li>
<li><a href="AdminBulletin.aspx" target="main">公告</a></li>
<li><a href="AddBulletin.aspx" target="main">发布公告</a></li>
<li><a href="HelpList.aspx" target="main">帮助</a></li>
<li><a href="AddHelp.aspx" target="main">添加帮助</a></li>
<li><a href="HelpClass.aspx" target="main">帮助类别</a></li>
<li><a href="AdminLink.aspx" target="main">友情链接</a></li>
<li><a href="AddLink.aspx" target="main">添加链接</a></li>
<li><a href="AdminLeaveWord.aspx" target="main">留言</a></li>
<li><a href="AdminVertisement.aspx" target="main">广告</a></li>
<li><a href="Research.aspx" target="main">调查</a></li>
<li><a href="ResearchItem.aspx" target="main">调查选项</a></li>
<li><a href="AdminCustomerServiceIM.aspx" target="main">在线客服</a></li>
<li><a href="AdminNavigation.aspx" target="main">导航</a></li>
</ul>
<p>系统</p>
<ul>
<li><a href="AdminShopInfo.aspx" target="main">商店概况</a></li>
<li><a href="Config.aspx" target="main">网站配置</a></li>
<li><a href="AddServerClause.aspx" target="main">服务条款</a></li>
<li><a href="AdminEmail.aspx" target="main">邮件</a></li>
<li><a href="Cache.aspx" target="main">缓存</a></li>
<li><a href="AdminData.aspx" target="main">数据库备份与压缩</a></li>
<li><a href="AdminRestoreData.aspx" target="main">数据库恢复</a></li>
<li><a href="PassWord.aspx" target="main">修改密码</a></li>
<li><a href="ManagerUserInfo.aspx" target="main">管理员资料</a></li>
<li><a href="Administrator.aspx" target="main">管理员</a></li>
<li><a href="ImagesManage.aspx" target="main">图片</a></li>
<li><a href="ControlManage.aspx" target="main">控件文档</a></li>
<li><a href="UpCert.aspx" target="main">证书</a></li>
<li><a href="CheckKey.aspx" target="main">产品激活</a></li>
</ul>
<table><tr><td id="version" runat="server"></td></tr></table>
</form>
</body>
</html>
