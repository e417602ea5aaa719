<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.SwitchGoodsListPage" %>
<div><asp:HyperLink id="Style1" runat="server">3</asp:HyperLink> <asp:HyperLink id="Style2" runat="server">12</asp:HyperLink> <asp:HyperLink id="Style3" runat="server">24</asp:HyperLink></div>
