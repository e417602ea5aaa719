<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.ViewGroupMembers" %>
<html>
<head><title>会员管理</title></head>
<body>
<form id="form1" runat="server">
<table id="tbl" runat="server"><tr><td></td></tr></table>
<p>Email：<asp:TextBox ID="txtEmail" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" />
会员组：<asp:DropDownList ID="ddl" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SelectedIndexChanged" /></p>
<asp:DataGrid ID="li" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="20" OnSelectedIndexChanged="li_SelectedIndexChanged">
<Columns>
<asp:BoundColumn DataField="UserID" HeaderText="编号" SortExpression="UserID" />
<asp:BoundColumn DataField="UserName" HeaderText="选择" />
<asp:HyperLinkColumn DataTextField="Email" DataNavigateUrlField="UserID" DataNavigateUrlFormatString="../UserInfo.aspx?UserID={0}" HeaderText="Email" SortExpression="Email" />
<asp:BoundColumn DataField="GroupName" HeaderText="会员组" SortExpression="GroupName" />
<asp:BoundColumn DataField="JoinDate" HeaderText="注册时间" SortExpression="JoinDate" />
<asp:BoundColumn DataField="LoginCount" HeaderText="登录次数" SortExpression="LoginCount" />
<asp:HyperLinkColumn Text="登录记录" />
<asp:ButtonColumn Text="删除" />
</Columns>
</asp:DataGrid>
<p><asp:Button ID="sendMessage" runat="server" Text="给选中会员发站内短信" OnClick="sendMessage_Click" /></p>
</form>
</body>
</html>
