<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.VotesList" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>投票</title></head>
<body>
<form id="form1" runat="server">
<cc1:PageGrid ID="PageVotes" runat="server" AutoGenerateColumns="false" OnRowDataBound="PageVotes_RowDataBound" OnRowCommand="PageVotes_RowCommand">
<Columns>
<asp:BoundField HeaderText="名称" DataField="Name" />
<asp:BoundField HeaderText="票数" DataField="VoteCount" />
<asp:TemplateField HeaderText="显示"><ItemTemplate><asp:ImageButton ID="IsShow" runat="server" AlternateText="显示" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="多选"><ItemTemplate><asp:ImageButton ID="IsMulti" runat="server" AlternateText="多选" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:HyperLink ID="VotesItems" runat="server" Text="选项" /> <asp:HyperLink ID="Edit" runat="server" Text="编辑" /> <asp:LinkButton ID="Del" runat="server" Text="删除" /></ItemTemplate></asp:TemplateField>
</Columns>
</cc1:PageGrid>
</form>
</body>
</html>
