<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.ArticleShow" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/ArticleCategory.ascx" TagName="ArticleCategory" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:ArticleCategory ID="ArticleCategory1" runat="server" />
<h1><%= Server.HtmlEncode(articleInfo.Title) %></h1>
<div><%= articleInfo.JoinDate %></div>
<div><%= articleInfo.Content %></div>
<div>上一篇: <% if (articleInfo_prev.Aid > 0) { %><a href="<%= TalleLor.BLL.Article.GetLink(articleInfo_prev.Aid) %>"><%= Server.HtmlEncode(articleInfo_prev.Title) %></a><% } %></div>
<div>下一篇: <% if (articleInfo_next.Aid > 0) { %><a href="<%= TalleLor.BLL.Article.GetLink(articleInfo_next.Aid) %>"><%= Server.HtmlEncode(articleInfo_next.Title) %></a><% } %></div>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
