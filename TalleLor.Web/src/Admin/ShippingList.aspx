<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ShippingList" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>配送方式</title></head>
<body>
<form id="form1" runat="server">
<cc1:PageGrid ID="ShippingGrid" runat="server" AutoGenerateColumns="false" OnRowDataBound="ShippingGrid_RowDataBound" OnRowCommand="ShippingGrid_RowCommand">
<Columns>
<asp:BoundField HeaderText="名称" DataField="Name" />
<asp:BoundField HeaderText="首重" DataField="Weight" /><asp:BoundField HeaderText="价格" DataField="Price" />
<asp:BoundField HeaderText="排序" DataField="Sequence" />
<asp:TemplateField HeaderText="启用"><ItemTemplate><cc1:StatePic ID="IsEnable" runat="server" State='<%# Eval("IsEnable") %>' CommandName="IsEnable" CommandArgument='<%# Eval("ShippingId") %>' AlternateText="启用" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="默认"><ItemTemplate><cc1:StatePic ID="IsDefault" runat="server" State='<%# Eval("IsDefault") %>' CommandName="IsDefault" CommandArgument='<%# Eval("ShippingId") %>' AlternateText="默认" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:HyperLink ID="Edit" runat="server" Text="编辑" /> <asp:LinkButton ID="Del" runat="server" Text="删除" OnClientClick="return confirm('确定要删除吗？');" /></ItemTemplate></asp:TemplateField>
</Columns>
</cc1:PageGrid>
</form>
</body>
</html>
