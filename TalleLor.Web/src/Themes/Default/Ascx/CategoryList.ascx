<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Ascx.CategoryList" %>
<%@ Import Namespace="TalleLor.Model" %>
<asp:Repeater ID="Repeater_Category" runat="server">
<ItemTemplate><div><a href="/category-<%# ((CategoryInfo)Container.DataItem).CategoryId %>-1.aspx"><%# Server.HtmlEncode(((CategoryInfo)Container.DataItem).Name) %></a>
<asp:Repeater ID="Repeater_CategoryChild" runat="server"><ItemTemplate> <a href="/category-<%# ((CategoryInfo)Container.DataItem).CategoryId %>-1.aspx"><%# Server.HtmlEncode(((CategoryInfo)Container.DataItem).Name) %></a></ItemTemplate></asp:Repeater></div>
</ItemTemplate>
</asp:Repeater>
