<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.LinkList" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>友情链接</title></head>
<body>
<form id="form1" runat="server">
<cc1:PageGrid ID="PageLink" runat="server" AutoGenerateColumns="false" OnRowDataBound="PageLink_RowDataBound" OnRowCommand="PageLink_RowCommand">
<Columns>
<asp:BoundField HeaderText="名称" DataField="Title" />
<asp:TemplateField HeaderText="Logo"><ItemTemplate><cc1:PicturePreview ID="PP" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="链接" DataField="URL" />
<asp:TemplateField HeaderText="首页"><ItemTemplate><asp:ImageButton ID="IsIndex" runat="server" AlternateText="首页" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="Up" runat="server" Text="上移" /> <asp:LinkButton ID="Down" runat="server" Text="下移" /> <asp:HyperLink ID="Edit" runat="server" Text="编辑" /> <asp:LinkButton ID="Del" runat="server" Text="删除" /></ItemTemplate></asp:TemplateField>
</Columns>
</cc1:PageGrid>
</form>
</body>
</html>
