<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.MemberSiteMessageList" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="LeftMenu" Src="LeftMenu.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title><asp:Literal id="HeaderTitle" runat="server" /></title></head>
<body>
<form id="form" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<uc1:LeftMenu id="LeftMenu" runat="server" />
<div><asp:Literal id="CurrentUser" runat="server" /> (<asp:Literal id="TotalCount" runat="server" />)</div>
<asp:Literal id="PageSize" runat="server" Text="10" Visible="false" /><asp:Literal id="PageNumber" runat="server" Text="10" Visible="false" />
<table>
<tr><th></th><th></th><th><asp:Literal id="headerName" runat="server" /></th><th></th><th></th></tr>
<asp:Repeater id="MessageList" runat="server"><ItemTemplate><tr>
<td><asp:Literal id="MessageState" runat="server" /></td>
<td><a id="MessageSubject" runat="server"></a></td>
<td><asp:Literal id="Sender" runat="server" /></td>
<td><asp:Literal id="JoinTime" runat="server" /></td>
<td><asp:LinkButton id="Del" runat="server">删除</asp:LinkButton></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<asp:Panel id="Paging" runat="server" />
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
