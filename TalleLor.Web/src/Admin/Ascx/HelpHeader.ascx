<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.HelpHeader" %>
<p><a href="HelpList.aspx">帮助管理</a> | <a href="AddHelp.aspx">添加帮助</a> | <a href="HelpClass.aspx">帮助类别</a></p>
