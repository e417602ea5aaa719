<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.VotesItem" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>投票选项</title></head>
<body>
<form id="form1" runat="server">
<cc1:PageGrid ID="PageVotes" runat="server" AutoGenerateColumns="false" OnRowDataBound="PageVotes_RowDataBound" OnRowCommand="PageVotes_RowCommand">
<Columns>
<asp:BoundField HeaderText="选项" DataField="iName" />
<asp:BoundField HeaderText="票数" DataField="ItemCount" />
<asp:TemplateField HeaderText="比例"><ItemTemplate><asp:Literal ID="Proportion" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="Edit" runat="server" Text="编辑" /> <asp:LinkButton ID="Del" runat="server" Text="删除" /></ItemTemplate></asp:TemplateField>
</Columns>
</cc1:PageGrid>
<p>选项 <asp:TextBox ID="IName" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="IName" ErrorMessage="请输入选项" /> <cc1:Submit ID="Save" runat="server" Text="添加" OnClick="Save_Click" /></p>
</form>
</body>
</html>
