<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.NoticeList" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>公告</title></head>
<body>
<form id="form1" runat="server">
<cc1:PageGrid ID="NoticeGrid" runat="server" AutoGenerateColumns="false" OnRowDataBound="NoticeGrid_RowDataBound" OnRowCommand="NoticeGrid_RowCommand">
<Columns>
<asp:BoundField HeaderText="标题" DataField="Title" />
<asp:BoundField HeaderText="排序" DataField="Sequence" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:HyperLink ID="Edit" runat="server" Text="编辑" /> <asp:LinkButton ID="Del" runat="server" Text="删除" /></ItemTemplate></asp:TemplateField>
</Columns>
</cc1:PageGrid>
</form>
</body>
</html>
