<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.EditCertName" %>
<table id="Table" runat="server">
<tr><td>证书名</td><td><asp:TextBox ID="TextBox1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入证书名" /></td></tr>
<tr><td>证书文件</td><td><input id="File1" type="file" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="UpButton" runat="server" Text="上传" OnClick="UpButton_Click" /></td></tr>
</table>
