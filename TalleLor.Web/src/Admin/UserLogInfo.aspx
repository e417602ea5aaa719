<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.UserLogInfo" %>
<html>
<head><title>会员登录记录</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="li" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
<Columns>
<asp:BoundColumn DataField="LogID" HeaderText="编号" />
<asp:BoundColumn DataField="UserID" HeaderText="会员编号" />
<asp:BoundColumn HeaderText="序号" />
<asp:BoundColumn DataField="LoginIp" HeaderText="登录IP" />
<asp:BoundColumn DataField="LoginDate" HeaderText="登录时间" />
<asp:ButtonColumn Text="删除" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
