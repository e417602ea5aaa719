<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.DataHeader" %>
<p><a href="AdminData.aspx">备份数据库</a> | <a href="AdminRestoreData.aspx">恢复数据库</a></p>
