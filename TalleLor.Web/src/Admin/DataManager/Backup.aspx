<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.DataManager.Backup" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>备份数据库</title></head>
<body>
<form id="form1" runat="server">
<p>备份文件名 <asp:TextBox ID="DataName" runat="server" /><cc1:Validate ID="VSmtp" runat="server" ControlToValidate="DataName" ErrorMessage="请输入备份文件名" /> <cc1:Submit ID="Save" runat="server" Text="备份" OnClick="Save_Click" /></p>
<p><asp:Button ID="Compression" runat="server" Text="压缩数据库" CausesValidation="false" OnClick="Compression_Click" /></p>
</form>
</body>
</html>
