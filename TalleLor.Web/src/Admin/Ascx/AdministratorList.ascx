<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.AdministratorList" %>
<html>
<head><title>管理员</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="adminList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="ID" HeaderText="编号" />
<asp:BoundColumn DataField="UserName" HeaderText="管理员" />
<asp:BoundColumn DataField="IsSystemAdmin" HeaderText="类型" />
<asp:BoundColumn DataField="LastLoginIP" HeaderText="最后登录IP" />
<asp:BoundColumn DataField="LastLoginTime" HeaderText="最后登录时间" />
<asp:BoundColumn DataField="LoginTimes" HeaderText="登录次数" />
<asp:BoundColumn DataField="State" HeaderText="状态" />
<asp:TemplateColumn>
<ItemTemplate><asp:HyperLink ID="edit" runat="server" Text="修改" /> <asp:LinkButton ID="del" runat="server" CommandName="del" Text="删除" /></ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<p><a href="Administrator.aspx?op=1">添加管理员</a></p>
</form>
</body>
</html>
