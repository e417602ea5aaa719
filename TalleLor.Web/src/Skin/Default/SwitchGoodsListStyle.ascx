<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.SwitchGoodsListStyle" %>
<div><asp:HyperLink id="Style1" runat="server">1</asp:HyperLink> <asp:HyperLink id="Style2" runat="server">2</asp:HyperLink> <asp:HyperLink id="Style3" runat="server">3</asp:HyperLink></div>
