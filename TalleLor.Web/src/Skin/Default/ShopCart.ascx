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
<td><asp:ImageButton id="Del" runat="server" AlternateText="删除" CausesValidation="false" /></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<p>合计：<asp:Literal id="Sum" runat="server" /></p>
<asp:Panel id="showPresent" runat="server">
<table>
<asp:Repeater id="spGoodsList" runat="server"><ItemTemplate><td><asp:Panel id="pGoods" runat="server" /></td></ItemTemplate></asp:Repeater>
</table>
</asp:Panel>
<p><asp:ImageButton id="ClearShopCart" runat="server" AlternateText="清空购物车" CausesValidation="false" />
<asp:ImageButton id="AdjustShopCar" runat="server" AlternateText="修改数量" />
<asp:LinkButton id="ShopCartStep" runat="server">下一步</asp:LinkButton></p>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
