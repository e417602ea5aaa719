<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Setup.Controls.setup_over" %>
<html>
<head><title>网店安装</title></head>
<body>
<h1>网店已经安装</h1>
<p>数据库已经建立，无需再次安装。</p>
<p><a href="../">进入网店</a></p>
</body>
</html>
