<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.LinkAdd" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>友情链接</title></head>
<body>
<form id="form1" runat="server">
<table id="Table" runat="server">
<tr><td>类型</td><td><asp:RadioButtonList ID="Type" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Type_SelectedIndexChanged"><asp:ListItem Value="0" Selected="True">文字</asp:ListItem><asp:ListItem Value="1">Logo</asp:ListItem></asp:RadioButtonList><cc1:HelpTip ID="HelpTip1" runat="server" Text="文字链接或Logo链接" /></td></tr>
<tr><td>名称</td><td><asp:TextBox ID="LinkTitle" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="LinkTitle" ErrorMessage="请输入名称" /></td></tr>
<tr id="logAddress" runat="server" visible="false"><td>Logo</td><td><cc1:UpLoadImg ID="Logo" runat="server" /><cc1:Validate ID="Validate4" runat="server" ControlToValidate="Logo" ErrorMessage="请上传Logo" /></td></tr>
<tr><td>链接</td><td><asp:TextBox ID="Url" runat="server" /><cc1:Validate ID="Validate2" runat="server" ControlToValidate="Url" ErrorMessage="请输入链接" /></td></tr>
<tr><td>首页显示</td><td><asp:CheckBox ID="Location" runat="server" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="sequence" runat="server" Text="0" /><cc1:Validate ID="Validate3" runat="server" ControlToValidate="sequence" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="添加" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
