<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Ascx.ProductCenter" %>
<%@ Import Namespace="TalleLor.Model" %>
<div><%= navigation %></div>
<ul>
<% foreach (ProductsInfo product in productsinfo) { %><li><a href="<%= TalleLor.BLL.Products.GetLink(product.ProductId) %>"><%= Server.HtmlEncode(product.Name) %></a> <%= TalleLor.Config.ThemeConfig.GetMoneySign(product.SalePrice) %> <a href="/ShopCart.aspx?pid=<%= product.ProductId %>&amp;num=1">购买</a></li>
<% } %></ul>
<% int current = page < 1 ? 1 : page; %>
<div>共 <%= record %> 件 第 <%= current %>/<%= pagecount %> 页
<% if (current > 1) { %><a href="<%= GetPageUrl(1) %>">首页</a> <a href="<%= GetPageUrl(current - 1) %>">上一页</a><% } %>
<% if (current < pagecount) { %><a href="<%= GetPageUrl(current + 1) %>">下一页</a> <a href="<%= GetPageUrl(pagecount) %>">末页</a><% } %>
</div>
