<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.HelpAdd" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>帮助</title></head>
<body>
<form id="form1" runat="server">
<asp:LinkButton ID="AddClass" runat="server" /><input type="hidden" id="funcParam" runat="server" />
<table>
<tr><td>分类</td><td><asp:DropDownList ID="Hcid" runat="server" /></td></tr>
<tr><td>标题</td><td><asp:TextBox ID="HelpTitle" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="HelpTitle" ErrorMessage="请输入标题" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="KeyWords" runat="server" /><cc1:Validate ID="Validate2" runat="server" ControlToValidate="KeyWords" AllowEmpty="true" ErrorMessage="关键字" /></td></tr>
<tr><td>描述</td><td><asp:TextBox ID="Description" runat="server" /><cc1:Validate ID="Validate3" runat="server" ControlToValidate="Description" AllowEmpty="true" ErrorMessage="描述" /></td></tr>
<tr><td>位置</td><td><asp:RadioButtonList ID="Location" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">位置 1</asp:ListItem><asp:ListItem Value="2">位置 2</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>内容</td><td><FCKeditorV2:FCKeditor ID="Content" runat="server" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="保存" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
