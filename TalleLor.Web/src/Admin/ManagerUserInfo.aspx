<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ManagerUserInfo" %>
<html>
<head><title>会员资料</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="UserID" HeaderText="编号" />
<asp:BoundColumn DataField="Email" HeaderText="Email" />
<asp:BoundColumn DataField="GroupName" HeaderText="会员组" />
<asp:BoundColumn DataField="JoinDate" HeaderText="注册时间" />
<asp:BoundColumn DataField="LoginCount" HeaderText="登录次数" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
