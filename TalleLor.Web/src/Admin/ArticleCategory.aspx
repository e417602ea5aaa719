<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ArticleCategory" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>文章分类</title></head>
<body>
<form id="form1" runat="server">
<cc1:PageGrid ID="PageHelpCategory" runat="server" AutoGenerateColumns="false" OnRowDataBound="PageHelpCategory_RowDataBound" OnRowCommand="PageHelpCategory_RowCommand">
<Columns>
<asp:BoundField HeaderText="名称" DataField="Name" />
<asp:BoundField HeaderText="排序" DataField="Sequence" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="Up" runat="server" Text="上移" /> <asp:LinkButton ID="Down" runat="server" Text="下移" /> <asp:LinkButton ID="hedit" runat="server" Text="编辑" /> <asp:LinkButton ID="Del" runat="server" Text="删除" /></ItemTemplate></asp:TemplateField>
</Columns>
</cc1:PageGrid>
<table>
<tr><td>名称</td><td><asp:TextBox ID="CName" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="CName" ErrorMessage="请输入名称" /></td></tr>
<tr><td>图标</td><td><cc1:UpLoadImg ID="Icon" runat="server" /><cc1:Validate ID="Validate2" runat="server" ControlToValidate="Icon" AllowEmpty="true" ErrorMessage="图标" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="Sequence" runat="server" Text="0" /><cc1:Validate ID="Validate4" runat="server" ControlToValidate="Sequence" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>位置</td><td><asp:RadioButtonList ID="Location" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">位置 1</asp:ListItem><asp:ListItem Value="2">位置 2</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="keywords" runat="server" /><cc1:Validate ID="Validate3" runat="server" ControlToValidate="keywords" AllowEmpty="true" ErrorMessage="关键字" /></td></tr>
<tr><td>描述</td><td><asp:TextBox ID="description" runat="server" /><cc1:Validate ID="Validate5" runat="server" ControlToValidate="description" AllowEmpty="true" ErrorMessage="描述" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="添加" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
