<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Ascx.Recently" %>
<%@ Import Namespace="TalleLor.Model" %>
<ul>
<% if (producstinfo != null) foreach (ProductsInfo product in producstinfo) { %><li><a href="<%= TalleLor.BLL.Products.GetLink(product.ProductId) %>"><%= Server.HtmlEncode(product.Name) %></a></li>
<% } %></ul>
