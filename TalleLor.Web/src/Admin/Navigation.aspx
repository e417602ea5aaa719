<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Navigation" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>导航</title></head>
<body>
<form id="form1" runat="server">
<cc1:PageGrid ID="PageNav" runat="server" AutoGenerateColumns="false" OnRowDataBound="PageNav_RowDataBound" OnRowCommand="PageNav_RowCommand">
<Columns>
<asp:BoundField HeaderText="名称" DataField="Name" />
<asp:BoundField HeaderText="链接" DataField="Url" />
<asp:BoundField HeaderText="位置" DataField="Position" />
<asp:BoundField HeaderText="排序" DataField="Sequence" />
<asp:TemplateField HeaderText="显示"><ItemTemplate><cc1:StatePic ID="IsShow" runat="server" CommandName="IsShow" CommandArgument='<%# Eval("Id") %>' AlternateText="显示" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:HyperLink ID="edit" runat="server" Text="编辑" /> <asp:LinkButton ID="Del" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('确定要删除吗？');" /></ItemTemplate></asp:TemplateField>
</Columns>
</cc1:PageGrid>
</form>
</body>
</html>
