<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.ShopCart" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title></title></head>
<body>
<form id="ListShopCart" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<img id="Logo" runat="server" alt="" />
<table>
<asp:Repeater id="ShopList" runat="server"><ItemTemplate><tr>
<td><asp:Literal id="GoodsName" runat="server" /></td>
<td><asp:Literal id="GoodsUnit" runat="server" /></td>
<td><asp:Literal id="MarketPrice" runat="server" /></td>
<td><asp:Literal id="MemberPrice" runat="server" /></td>
<td><asp:TextBox id="GoodsCount" runat="server" /><asp:Label id="GoodsCheck" runat="server" /></td>
<td><asp:Literal id="SubTotal" runat="server" /></td>
<td><asp:ImageButton id="Del" runat="server" AlternateText="Delete" CausesValidation="false" /></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<p>Sum: <asp:Literal id="Sum" runat="server" /></p>
<asp:Panel id="showPresent" runat="server">
<table>
<asp:Repeater id="spGoodsList" runat="server"><ItemTemplate><td><asp:Panel id="pGoods" runat="server" /></td></ItemTemplate></asp:Repeater>
</table>
</asp:Panel>
<p><asp:ImageButton id="ClearShopCart" runat="server" AlternateText="Clear" CausesValidation="false" />
<asp:ImageButton id="AdjustShopCar" runat="server" AlternateText="Update" />
<asp:LinkButton id="ShopCartStep" runat="server">Next</asp:LinkButton></p>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
