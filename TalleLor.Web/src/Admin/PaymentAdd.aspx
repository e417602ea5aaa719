<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.PayMentAdd" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>支付方式</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>名称</td><td><asp:TextBox ID="Name" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="Name" ErrorMessage="请输入名称" /></td></tr>
<tr><td>网关</td><td><asp:DropDownList ID="Gateway" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Gateway_SelectedIndexChanged" /><cc1:HelpTip ID="HelpTip1" runat="server" Text="支付网关" /></td></tr>
<tr id="EmailShow" runat="server"><td>Email</td><td><asp:TextBox ID="Email" runat="server" /></td></tr>
<tr id="AccountShow" runat="server"><td>帐号</td><td><asp:TextBox ID="Account" runat="server" /><cc1:Validate ID="Validate2" runat="server" ControlToValidate="Account" ErrorMessage="请输入帐号" /></td></tr>
<tr id="KeysShow" runat="server"><td>密钥</td><td><asp:TextBox ID="Keys" runat="server" /><cc1:Validate ID="Validate5" runat="server" ControlToValidate="Keys" ErrorMessage="请输入密钥" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="Sequence" runat="server" Text="0" /><cc1:Validate ID="Validate4" runat="server" ControlToValidate="Sequence" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>描述</td><td><FCKeditorV2:FCKeditor ID="Description" runat="server" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="保存" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
