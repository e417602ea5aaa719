<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Ascx.NewList" %>
<%@ Import Namespace="TalleLor.Model" %>
<ul>
<% foreach (ProductsInfo product in productsinfo) { %><li><a href="<%= TalleLor.BLL.Products.GetLink(product.ProductId) %>"><%= Server.HtmlEncode(product.Name) %></a> <%= TalleLor.Config.ThemeConfig.GetMoneySign(product.SalePrice) %></li>
<% } %></ul>
