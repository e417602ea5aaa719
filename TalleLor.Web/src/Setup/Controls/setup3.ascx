<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Setup.Controls.setup3" %>
<html>
<head><title>网店安装</title></head>
<body>
<h1>安装完成</h1>
<p>网店数据库和配置已建立。请用安装时填写的管理员帐号登录后台设置网店。</p>
<p><a href="../">进入网店</a></p>
</body>
</html>
