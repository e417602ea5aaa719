<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Ascx.ArticleCategory" %>
<%@ Import Namespace="TalleLor.Model" %>
<ul>
<% foreach (ArticleCategoryInfo category in articlecategoryinfo) { %><li><a href="<%= string.Format(TalleLor.BLL.Article.GetPageLink(category.Cid), 1) %>"><%= Server.HtmlEncode(category.Name) %></a></li>
<% } %></ul>
