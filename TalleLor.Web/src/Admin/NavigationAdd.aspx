<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.NavigationAdd" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>导航</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>分类</td><td><asp:DropDownList ID="Categorys" runat="server" /><cc1:HelpTip ID="HelpTip4" runat="server" Text="选择分类即填入名称和链接" /></td></tr>
<tr><td>名称</td><td><asp:TextBox ID="Name" runat="server" /><cc1:Validate ID="VSmtp" runat="server" ControlToValidate="Name" ErrorMessage="请输入名称" /></td></tr>
<tr><td>链接</td><td><asp:TextBox ID="Url" runat="server" /><cc1:Validate ID="Vport" runat="server" ControlToValidate="Url" ErrorMessage="请输入链接" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="Sequence" runat="server" Text="0" /><cc1:Validate ID="VSequence" runat="server" ControlToValidate="Sequence" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>显示</td><td><asp:RadioButtonList ID="IsShow" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList><cc1:HelpTip ID="HelpTip3" runat="server" Text="是否在前台显示" /></td></tr>
<tr><td>新窗口</td><td><asp:RadioButtonList ID="OpenNew" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList><cc1:HelpTip ID="HelpTip1" runat="server" Text="是否在新窗口打开" /></td></tr>
<tr><td>位置</td><td><asp:DropDownList ID="Position" runat="server"><asp:ListItem Value="top">顶部</asp:ListItem><asp:ListItem Value="bottom">底部</asp:ListItem></asp:DropDownList><cc1:HelpTip ID="HelpTip2" runat="server" Text="导航显示的位置" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="保存" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
