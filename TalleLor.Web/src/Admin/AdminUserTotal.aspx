<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.AdminUserTotal" %>
<html>
<head><title>会员注册统计</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="dataGrid" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="Count" HeaderText="时间" />
<asp:TemplateColumn><ItemTemplate><asp:Image ID="img" runat="server" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Label ID="errorMessage" runat="server" Visible="false" />
</form>
</body>
</html>
