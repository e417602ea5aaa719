<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.Index" %>
<html>
<head><title>管理后台</title></head>
<frameset rows="60,*">
<frame name="Top" src="TopMenu.aspx" />
<frameset cols="200,*">
<frame name="Left" src="LeftMenu.aspx" />
<frame name="main" src="AdminShopInfo.aspx" />
</frameset>
</frameset>
</html>
