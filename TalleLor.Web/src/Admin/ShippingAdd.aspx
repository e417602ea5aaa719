<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ShippingAdd" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>配送方式</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>名称</td><td><asp:TextBox ID="Name" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="Name" ErrorMessage="请输入名称" /></td></tr>
<tr><td>首重(克)</td><td><asp:TextBox ID="Weight" runat="server" /><cc1:Validate ID="Validate2" runat="server" ControlToValidate="Weight" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>首重价格</td><td><asp:TextBox ID="Price" runat="server" /><cc1:Validate ID="Validate5" runat="server" ControlToValidate="Price" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入金额" /></td></tr>
<tr><td>续重(克)</td><td><asp:TextBox ID="AddWeight" runat="server" /><cc1:Validate ID="Validate3" runat="server" ControlToValidate="AddWeight" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>续重价格</td><td><asp:TextBox ID="AddPrice" runat="server" /><cc1:Validate ID="Validate6" runat="server" ControlToValidate="AddPrice" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入金额" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="Sequence" runat="server" Text="0" /><cc1:Validate ID="Validate4" runat="server" ControlToValidate="Sequence" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>描述</td><td><FCKeditorV2:FCKeditor ID="Description" runat="server" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="添加" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
