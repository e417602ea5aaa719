<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Setup.Controls.accessSetup1" %>
<html>
<head><title>网店安装</title></head>
<body>
<h1>网店安装（Access 数据库）</h1>
<p>第一步：安装程序将按 TalleLor.Config 所指的数据库文件建立网店数据库，并建立管理员帐号。</p>
<p><a href="?step=2">下一步</a></p>
</body>
</html>
