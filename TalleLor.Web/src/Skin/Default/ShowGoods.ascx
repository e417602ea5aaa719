<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.ShowGoods" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ShowGoodsImage" Src="ShowGoodsImage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ShowGoodsExtends" Src="ShowGoodsExtends.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<div><asp:Literal id="ClassInfo" runat="server" /></div>
<h1><asp:Literal id="GoodsName" runat="server" /></h1>
<uc1:ShowGoodsImage id="ShowGoodsImage" runat="server" />
<div><asp:Literal id="GoodsNumber" runat="server" /> <asp:Literal id="GoodsUnit" runat="server" /></div>
<div><asp:Literal id="MarketPrice" runat="server" /> <asp:Literal id="MemberPrice" runat="server" /></div>
<uc1:ShowGoodsExtends id="ShowGoodsExtends" runat="server" />
<a id="Buy" runat="server">购买</a>
<a id="Favorite" runat="server" onclick="this.href='$GoodsURL$'+encodeURIComponent(location.href);">收藏</a>
<div><asp:Literal id="Description" runat="server" /></div>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
