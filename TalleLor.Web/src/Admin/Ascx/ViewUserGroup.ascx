<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.ViewUserGroup" %>
<html>
<head><title>会员组</title></head>
<body>
<p><a href="UserGroup.aspx?op=1">添加会员组</a></p>
<asp:DataGrid ID="groupList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="GroupID" HeaderText="编号" />
<asp:BoundColumn DataField="GroupName" HeaderText="会员组" />
<asp:BoundColumn DataField="GroupInfo" HeaderText="说明" />
<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="GroupID" DataNavigateUrlFormatString="../UserGroup.aspx?op=1&amp;id={0}" />
<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="GroupID" DataNavigateUrlFormatString="../UserGroup.aspx?op=1&amp;id={0}&amp;dt=1" />
</Columns>
</asp:DataGrid>
</body>
</html>
