<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ProductManager.ProductComment" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>商品评论</title></head>
<body>
<form id="form1" runat="server">
<p><asp:DropDownList ID="CategoryId" runat="server" /> <asp:DropDownList ID="BrandId" runat="server" />
编号 <asp:TextBox ID="ProductNumber" runat="server" /> 名称 <asp:TextBox ID="ProductName" runat="server" /> <asp:Button ID="Search" runat="server" Text="搜索" OnClick="Search_Click" /></p>
<cc1:PageGrid ID="PageComment" runat="server" AutoGenerateColumns="false" OnRowDataBound="PageComment_RowDataBound" OnRowCommand="PageComment_RowCommand">
<Columns>
<asp:BoundField HeaderText="商品" DataField="ProductName" />
<asp:BoundField HeaderText="Email" DataField="Email" />
<asp:BoundField HeaderText="评论" DataField="Content" />
<asp:BoundField HeaderText="时间" DataField="JoinDate" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:HyperLink ID="Reply" runat="server" /> <asp:LinkButton ID="Del" runat="server" Text="删除" CommandName="Del" CommandArgument='<%# Eval("CommentId") %>' OnClientClick="return confirm('确定要删除吗？');" /></ItemTemplate></asp:TemplateField>
</Columns>
</cc1:PageGrid>
</form>
</body>
</html>
