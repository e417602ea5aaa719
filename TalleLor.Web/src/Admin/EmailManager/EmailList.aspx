<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.EmailManager.EmailList" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>邮件模板</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>模板</td><td><asp:DropDownList ID="EmailTemplateList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="EmailTemplateList_SelectedIndexChanged" /></td></tr>
<tr><td>标题</td><td><asp:TextBox ID="EmailTitle" runat="server" /><cc1:Validate ID="Vport" runat="server" ControlToValidate="EmailTitle"  ErrorMessage="请输入标题" /></td></tr>
<tr><td>HTML</td><td><asp:RadioButtonList ID="IsHtml" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>启用</td><td><asp:RadioButtonList ID="IsOn" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>内容</td><td><asp:TextBox ID="EmailContent" runat="server" TextMode="MultiLine" Rows="10" Columns="60" /><cc1:Validate ID="VEmail" runat="server" ControlToValidate="EmailContent" ErrorMessage="请输入内容" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="保存" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
