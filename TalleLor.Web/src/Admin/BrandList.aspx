<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.BrandList" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>品牌</title></head>
<body>
<form id="form1" runat="server">
<cc1:PageGrid ID="PageBrand" runat="server" AutoGenerateColumns="false" OnRowDataBound="PageHelpCategory_RowDataBound" OnRowCommand="PageHelpCategory_RowCommand">
<Columns>
<asp:BoundField HeaderText="名称" DataField="Name" />
<asp:TemplateField HeaderText="Logo"><ItemTemplate><cc1:PicturePreview ID="PP" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="排序" DataField="Sequence" />
<asp:TemplateField HeaderText="显示"><ItemTemplate><asp:ImageButton ID="IsShow" runat="server" AlternateText="显示" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="Up" runat="server" Text="上移" /> <asp:LinkButton ID="Down" runat="server" Text="下移" /> <asp:LinkButton ID="Bedit" runat="server" Text="编辑" /> <asp:LinkButton ID="Del" runat="server" Text="删除" /></ItemTemplate></asp:TemplateField>
</Columns>
</cc1:PageGrid>
<table>
<tr><td>名称</td><td><asp:TextBox ID="Name" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="Name" ErrorMessage="请输入名称" /></td></tr>
<tr><td>Logo</td><td><cc1:UpLoadImg ID="Logo" runat="server" /><cc1:Validate ID="Validate2" runat="server" ControlToValidate="Logo" AllowEmpty="true" ErrorMessage="Logo" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="Sequence" runat="server" Text="0" /><cc1:Validate ID="Validate4" runat="server" ControlToValidate="Sequence" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>显示</td><td><asp:RadioButtonList ID="IsShow" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="keywords" runat="server" /><cc1:Validate ID="Validate3" runat="server" ControlToValidate="keywords" AllowEmpty="true" ErrorMessage="关键字" /></td></tr>
<tr><td>描述</td><td><asp:TextBox ID="Description" runat="server" /><cc1:Validate ID="Validate5" runat="server" ControlToValidate="Description" AllowEmpty="true" ErrorMessage="描述" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="添加" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
