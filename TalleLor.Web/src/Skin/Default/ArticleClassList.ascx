<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.ArticleClassList" %>
<asp:Repeater id="ArticleDataList" runat="server"><ItemTemplate><div><asp:HyperLink id="ArticleClassTitle" runat="server" /> <asp:HyperLink id="ArticleClassRss" runat="server">RSS</asp:HyperLink><asp:Panel id="ArticleChildClass" runat="server" /></div></ItemTemplate></asp:Repeater>
