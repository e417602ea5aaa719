<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ProductManager.AttributeAdd" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>分类属性</title></head>
<body>
<form id="form1" runat="server">
<cc1:PageGrid ID="PageAttribute" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField HeaderText="属性" DataField="Name" />
<asp:BoundField HeaderText="允许搜索" DataField="AllowSearch" />
<asp:BoundField HeaderText="会员可填" DataField="AllowUser" />
</Columns>
</cc1:PageGrid>
<table>
<tr><td>属性名</td><td><asp:TextBox ID="Name" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="Name" ErrorMessage="请输入属性名" /></td></tr>
<tr><td>允许搜索</td><td><asp:RadioButtonList ID="AllowSearch" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList><cc1:HelpTip ID="HelpTip4" runat="server" Text="前台可按此属性搜索" /></td></tr>
<tr><td>会员可填</td><td><asp:RadioButtonList ID="AllowUser" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList><cc1:Validate ID="Validate4" runat="server" ControlToValidate="AllowUser" ErrorMessage="请选择" /></td></tr>
<tr><td>属性项</td><td><asp:TextBox ID="ItemName" runat="server" /><cc1:Validate ID="Validate5" runat="server" ControlToValidate="ItemName" ErrorMessage="请输入属性项" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="添加" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
