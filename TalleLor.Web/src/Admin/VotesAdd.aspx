<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.VotesAdd" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>投票</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>名称</td><td><asp:TextBox ID="VName" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="VName" ErrorMessage="请输入名称" /></td></tr>
<tr><td>显示</td><td><asp:CheckBox ID="IsShow" runat="server" Checked="true" /><cc1:HelpTip ID="HelpTip1" runat="server" Text="是否在前台显示" /></td></tr>
<tr><td>多选</td><td><asp:RadioButtonList ID="Multi" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">单选</asp:ListItem><asp:ListItem Value="1">多选</asp:ListItem></asp:RadioButtonList><cc1:HelpTip ID="HelpTip2" runat="server" Text="单选或多选" /></td></tr>
<tr id="VitemsAdd" runat="server"><td>选项</td><td><asp:TextBox ID="VItems" runat="server" TextMode="MultiLine" Rows="6" /><cc1:Validate ID="Validate2" runat="server" ControlToValidate="VItems" ErrorMessage="请输入选项，每行一个" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="保存" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
