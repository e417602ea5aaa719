<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Consignee" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="LeftMenu" Src="LeftMenu.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<uc1:LeftMenu id="LeftMenu" runat="server" />
<div><asp:Literal id="CurrentUser" runat="server" /></div>
<asp:Literal id="PageSize" runat="server" Text="10" Visible="false" /><asp:Literal id="PageNumber" runat="server" Text="10" Visible="false" />
<asp:Panel id="CurrentConsignee" runat="server">
<table>
<asp:Repeater id="ConsignesList" runat="server"><ItemTemplate><tr>
<td><asp:Literal id="name" runat="server" /></td>
<td><asp:Literal id="Address" runat="server" /></td>
<td><a id="Edit" runat="server">修改</a></td>
<td><asp:LinkButton id="Del" runat="server">删除</asp:LinkButton></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<asp:Panel id="Paging" runat="server" />
</asp:Panel>
<asp:Panel id="InexistenceConsignee" runat="server" Visible="false"><asp:Literal id="NoConsignee" runat="server" Visible="false" Text="暂无信息！" /></asp:Panel>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
