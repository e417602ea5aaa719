<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.RegisterOk" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<p>恭喜您，注册成功！<a href="MemberShip.aspx?c=1">会员中心</a></p>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
