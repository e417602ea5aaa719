<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminRestoreData" %>
<%@ Register TagPrefix="hd" TagName="DataHeader" Src="Ascx/DataHeader.ascx" %>
<html>
<head><title>数据库恢复</title></head>
<body>
<hd:DataHeader runat="server" />
<form id="Form1" runat="server">
<asp:DataGrid ID="ListData" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="DataBaseName" HeaderText="备份" />
<asp:BoundColumn DataField="DataBaseSize" HeaderText="大小" />
<asp:BoundColumn DataField="DataBaseJoinDate" HeaderText="时间" />
<asp:TemplateColumn>
<ItemTemplate><asp:LinkButton ID="Restore" runat="server" CommandName="Restore" Text="恢复" /> <asp:LinkButton ID="Del" runat="server" CommandName="Del" Text="删除" /></ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
