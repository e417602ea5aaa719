<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.NewGoods" %>
<div>
<asp:Repeater id="NewGoodsList" runat="server"><ItemTemplate><asp:Panel id="AGood" runat="server" /></ItemTemplate></asp:Repeater>
<a href="<asp:Literal id="MoreLinkUrl" runat="server" />">更多</a>
</div>
