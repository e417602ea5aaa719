<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Ascx.ProductsByCategory" %>
<%@ Import Namespace="TalleLor.Model" %>
<div><a href="/category-<%= CategoryInfo.CategoryId %>-1.aspx"><%= Server.HtmlEncode(CategoryInfo.Name) %></a></div>
<ul>
<% foreach (ProductsInfo product in Products) { %><li><a href="<%= TalleLor.BLL.Products.GetLink(product.ProductId) %>"><%= Server.HtmlEncode(product.Name) %></a> <%= TalleLor.Config.ThemeConfig.GetMoneySign(product.SalePrice) %></li>
<% } %></ul>
