<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.MyFavorite" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="LeftMenu" Src="LeftMenu.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<uc1:LeftMenu id="LeftMenu" runat="server" />
<asp:Panel id="CurrentFavorite" runat="server">
<table>
<asp:Repeater id="li" runat="server"><ItemTemplate><tr>
<td><a id="goodsLink" runat="server"><asp:Literal id="goodsName" runat="server" /></a></td>
<td><asp:Literal id="marketPrice" runat="server" /></td>
<td><asp:Literal id="memberPrice" runat="server" /></td>
<td><asp:Literal id="favoriteDate" runat="server" /></td>
<td><a id="buy" runat="server">购买</a></td>
<td><asp:LinkButton id="Del" runat="server" CommandName="Del">删除</asp:LinkButton></td>
</tr></ItemTemplate></asp:Repeater>
</table>
</asp:Panel>
<asp:Panel id="InexistenceFavorite" runat="server" Visible="false"><asp:Literal id="NoFavorite" runat="server" /></asp:Panel>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
