<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.DataManager.Restore" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>恢复数据库</title></head>
<body>
<form id="form1" runat="server">
<cc1:PageGrid ID="PageDataBase" runat="server" AutoGenerateColumns="false" OnRowCommand="PageDataBase_RowCommand">
<Columns>
<asp:BoundField HeaderText="文件" DataField="Name" />
<asp:BoundField HeaderText="大小" DataField="Length" />
<asp:BoundField HeaderText="时间" DataField="LastWriteTime" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="Restore" runat="server" Text="恢复" CommandName="Restore" CommandArgument='<%# Eval("Name") %>' OnClientClick="return confirm('确定要恢复吗？');" /> <asp:LinkButton ID="Del" runat="server" Text="删除" CommandName="Del" CommandArgument='<%# Eval("Name") %>' OnClientClick="return confirm('确定要删除吗？');" /></ItemTemplate></asp:TemplateField>
</Columns>
</cc1:PageGrid>
</form>
</body>
</html>
