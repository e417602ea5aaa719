<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.UpCert" %>
<html>
<head><title>上传证书</title></head>
<body>
<form id="Form1" runat="server" enctype="multipart/form-data">
<table id="Table" runat="server">
<tr><td>证书号</td><td><asp:TextBox ID="TextBox1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入证书号" /></td></tr>
<tr><td>证书文件</td><td><input id="File1" type="file" runat="server" /></td></tr>
<tr><td></td><td><asp:Label ID="Label1" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="UpButton" runat="server" Text="上传" /></td></tr>
</table>
</form>
</body>
</html>
