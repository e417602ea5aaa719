<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.ControlList" %>
<html>
<head><title>控件</title></head>
<body>
<form id="form1" runat="server">
<asp:DataGrid ID="controlList" runat="server" AutoGenerateColumns="false" AllowPaging="true">
<Columns>
<asp:BoundColumn DataField="Name" HeaderText="控件" />
<asp:BoundColumn DataField="PageCommand" HeaderText="调用" />
<asp:TemplateColumn>
<ItemTemplate><asp:HyperLink ID="detail" runat="server" Text="说明" /> <asp:HyperLink ID="Edit" runat="server" Text="修改" /> <asp:LinkButton ID="delete" runat="server" CommandName="delete" Text="删除" /></ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<p><a href="ControlManage.aspx?op=1">添加控件</a></p>
</form>
</body>
</html>
