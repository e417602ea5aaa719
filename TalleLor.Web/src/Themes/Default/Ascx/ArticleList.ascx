<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Ascx.ArticleList" %>
<%@ Import Namespace="TalleLor.Model" %>
<ul>
<% foreach (ArticleInfo article in articleinfo) { %><li><a href="<%= TalleLor.BLL.Article.GetLink(article.Aid) %>"><%= Server.HtmlEncode(article.Title) %></a></li>
<% } %></ul>
