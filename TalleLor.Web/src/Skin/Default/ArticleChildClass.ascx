<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.ArticleChildClass" %>
<asp:Repeater id="ArticleDataList" runat="server"><ItemTemplate><div><asp:HyperLink id="ArticleClassTitle" runat="server" /> <asp:HyperLink id="ArticleClassRss" runat="server">RSS</asp:HyperLink></div></ItemTemplate></asp:Repeater>
