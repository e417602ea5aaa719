<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Ascx.Header" %>
<%@ Import Namespace="TalleLor.Model" %>
<div>
<% foreach (NavInfo nav in navinfo) { %><a href="<%= nav.Url %>"<%= nav.OpenNew > 0 ? " target=\"_blank\"" : "" %>><%= MenuIsSelected(nav.Url) ? "<strong>" + Server.HtmlEncode(nav.Name) + "</strong>" : Server.HtmlEncode(nav.Name) %></a> <% } %>
</div>
<div>
<% foreach (CategoryInfo category in categoryinfo) { %><a href="/category-<%= category.CategoryId %>-1.aspx"><%= category.CategoryId == cid ? "<strong>" + Server.HtmlEncode(category.Name) + "</strong>" : Server.HtmlEncode(category.Name) %></a> <% } %>
</div>
<div>
<input type="text" id="SearchKey" value="<%= Server.HtmlEncode(key) %>" />
<select id="SearchCid"><option value="0"></option><% foreach (CategoryInfo category in categoryinfo) { %><option value="<%= category.CategoryId %>"<%= category.CategoryId == cid ? " selected=\"selected\"" : "" %>><%= Server.HtmlEncode(category.Name) %></option><% } %></select>
<input type="button" value="搜索" onclick="location.href='/search.aspx?key='+encodeURIComponent(document.getElementById('SearchKey').value)+'&cid='+document.getElementById('SearchCid').value;" />
</div>
<div>
<% if (userinfo.UserId > 0) { %><%= Server.HtmlEncode(userinfo.Name) %> <a href="/UserCenter/OrderList.aspx">会员中心</a> <asp:LinkButton ID="LoginOut" runat="server" CausesValidation="false" OnClick="LoginOut_Click">退出</asp:LinkButton><% } else { %><a href="/reg.aspx?returnurl=<%= Server.UrlEncode(GetUrl()) %>">登录/注册</a><% } %>
<a href="/ShopCart.aspx">购物车</a>
</div>
