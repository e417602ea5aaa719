<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.GoodsProviderKeyChange1" %>
<html>
<head><title>导入供货商密钥</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<p>密钥文件 <input id="encFile" type="file" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="encFile" ErrorMessage="请选择密钥文件" /></p>
<p><asp:Button ID="submit" runat="server" Text="导入" OnClick="submit_Click" /></p>
<p><asp:Literal ID="result" runat="server" /></p>
</form>
</body>
</html>
