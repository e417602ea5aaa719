<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Setup.Controls.setup1" %>
<html>
<head><title>网店安装</title></head>
<body>
<h1>网店安装（SQL Server 数据库）</h1>
<p>第一步：请先在 SQL Server 中建好空的数据库，下一步填写连接信息和管理员帐号。</p>
<p><a href="?step=2">下一步</a></p>
</body>
</html>
