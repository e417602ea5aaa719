<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.GoodsSortList" %>
<asp:Repeater id="GoodsSortRepeater" runat="server"><ItemTemplate><div><a id="ClassName" runat="server"></a> <asp:HyperLink id="Rss" runat="server">RSS</asp:HyperLink><asp:Panel id="ChildClass" runat="server" /></div></ItemTemplate></asp:Repeater>
