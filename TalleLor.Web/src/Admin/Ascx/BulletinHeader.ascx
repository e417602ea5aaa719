<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.BulletinHeader" %>
<p><a href="AdminBulletin.aspx">公告管理</a> | <a href="AddBulletin.aspx">添加公告</a></p>
