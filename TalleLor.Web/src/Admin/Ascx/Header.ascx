<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.MemberHeader" %>
<p>会员：<input id="keyWord" type="text" runat="server" /> <input id="search" type="button" value="搜索" runat="server" /></p>
