<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.BulletinItem" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="LeftAtSaleGoods" Src="LeftAtSaleGoods.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title><asp:Literal id="HeaderTitle" runat="server" /></title></head>
<body>
<form id="form" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<uc1:LeftAtSaleGoods id="LeftAtSaleGoods" runat="server" />
<h1><asp:Literal id="CurrentBulletinTitle" runat="server" /></h1>
<div><asp:Literal id="PublishDate" runat="server" /></div>
<div><asp:Literal id="BulletinContent" runat="server" /></div>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
