<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.ControlAttributesList" %>
<html>
<head><title>控件属性</title></head>
<body>
<asp:DataGrid ID="attList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="Type" HeaderText="类型" />
<asp:BoundColumn DataField="Name" HeaderText="属性" />
<asp:BoundColumn DataField="Explan" HeaderText="说明" />
</Columns>
</asp:DataGrid>
</body>
</html>
