<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.OrderAdmin" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="LeftMenu" Src="LeftMenu.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title><asp:Literal id="HeaderTitle" runat="server" /></title></head>
<body>
<form id="form" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<uc1:LeftMenu id="LeftMenu" runat="server" />
<div><asp:Literal id="HeaderBulletinDate" runat="server" /> <asp:Literal id="CurrentUser" runat="server" /> (<asp:Literal id="TotalCount" runat="server" />)</div>
<asp:Literal id="PageSize" runat="server" Text="10" Visible="false" /><asp:Literal id="PageNumber" runat="server" Text="10" Visible="false" />
<asp:Panel id="CurrentOrder" runat="server">
<p>订单号 <input type="text" id="orderID" /> 从 <input type="text" id="start" /> 到 <input type="text" id="end" />
<asp:DropDownList id="OrderState" runat="server" />
<asp:Button id="SearchOrder" runat="server" Text="查找订单" OnClientClick="searchOrder();return false;" /></p>
<asp:Panel id="SearchOrderList" runat="server">
<table>
<asp:Repeater id="OrderList" runat="server"><ItemTemplate><tr>
<td><a id="OrderFormNumber" runat="server"></a></td>
<td><asp:Literal id="JoinDate" runat="server" /></td>
<td><asp:Literal id="UserName" runat="server" /></td>
<td><asp:Literal id="SendMethodName" runat="server" /></td>
<td><asp:Literal id="PayMentName" runat="server" /></td>
<td><asp:Literal id="GoodsMoney" runat="server" /></td>
<td><asp:Literal id="State" runat="server" /></td>
<td><asp:HyperLink id="OrderLink" runat="server" /></td>
<td><asp:LinkButton id="Cancel" runat="server">取消</asp:LinkButton></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<asp:Panel id="Paging" runat="server" />
</asp:Panel>
</asp:Panel>
<asp:Panel id="InexistenceOrder" runat="server" Visible="false"><asp:Literal id="NoOrder" runat="server" /></asp:Panel>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
