<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.SaleGoods" %>
<div>
<asp:Repeater id="ListSaleGoods" runat="server"><ItemTemplate><asp:Panel id="AGoods" runat="server" /></ItemTemplate></asp:Repeater>
<a href="<asp:Literal id="MoreLinkUrl" runat="server" />">更多</a>
</div>
