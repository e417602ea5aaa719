<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Notice" %>
<%@ Import Namespace="TalleLor.Model" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<ul>
<% foreach (NoticeInfo notice in noticesInfo) { %><li><a href="/Notice.aspx?nid=<%= notice.Nid %>"><%= Server.HtmlEncode(notice.Title) %></a></li>
<% } %></ul>
<h1><%= Server.HtmlEncode(noticeInfo.Title) %></h1>
<div><%= noticeInfo.Content %></div>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
