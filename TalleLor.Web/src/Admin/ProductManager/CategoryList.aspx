<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ProductManager.CategoryList" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>商品分类</title></head>
<body>
<form id="form1" runat="server">
<p><asp:Literal ID="Nav" runat="server" /></p>
<cc1:PageGrid ID="PageCategory" runat="server" AutoGenerateColumns="false" OnRowDataBound="PageCategory_RowDataBound" OnRowCommand="PageCategory_RowCommand">
<Columns>
<asp:BoundField HeaderText="名称" DataField="Name" />
<asp:BoundField HeaderText="排序" DataField="Sequence" />
<asp:TemplateField HeaderText="显示"><ItemTemplate><asp:ImageButton ID="IsShow" runat="server" AlternateText="显示" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="Up" runat="server" Text="上移" /> <asp:LinkButton ID="Down" runat="server" Text="下移" /> <asp:HyperLink ID="Child" runat="server" Text="子分类" /> <asp:HyperLink ID="Attribute" runat="server" Text="属性" /> <asp:HyperLink ID="Edit" runat="server" Text="编辑" /> <asp:LinkButton ID="Del" runat="server" Text="删除" OnClientClick="return confirm('确定要删除吗？');" /></ItemTemplate></asp:TemplateField>
</Columns>
</cc1:PageGrid>
</form>
</body>
</html>
