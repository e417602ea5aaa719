<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.ModifyCert" %>
<html>
<head><title>证书</title></head>
<body>
<form id="Form1" runat="server">
<table id="Table" runat="server">
<tr><td>证书号：<asp:TextBox ID="TextBox1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请填写证书号" /></td></tr>
<tr><td>证书文件：<input type="file" id="File1" runat="server" /></td></tr>
</table>
<p><asp:Button ID="UpButton" runat="server" Text="上传" OnClick="UpButton_Click" /></p>
</form>
</body>
</html>
