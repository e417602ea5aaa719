<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Ascx.NoticeList" %>
<%@ Import Namespace="TalleLor.Model" %>
<ul>
<% foreach (NoticeInfo notice in noticeinfo) { %><li><a href="/Notice.aspx?nid=<%= notice.Nid %>"><%= Server.HtmlEncode(notice.Title) %></a></li>
<% } %></ul>
