<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.GoodsCommList" %>
<asp:Panel id="CurrentGoods" runat="server">
<asp:Repeater id="GoodsList" runat="server"><ItemTemplate><asp:Panel id="AGood" runat="server" /></ItemTemplate></asp:Repeater>
<asp:Panel id="Paging" runat="server" />
</asp:Panel>
<asp:Panel id="InexistenceGoods" runat="server" Visible="false"><asp:Literal id="NoGoods" runat="server" /></asp:Panel>
