<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminCache" %>
<html>
<head><title>缓存管理</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="ListCache" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn HeaderText="缓存" />
<asp:ButtonColumn Text="清除" />
</Columns>
</asp:DataGrid>
<asp:Label ID="NoCache" runat="server" Text="没有缓存" />
</form>
</body>
</html>
