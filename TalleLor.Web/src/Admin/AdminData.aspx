<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminData" %>
<%@ Register TagPrefix="hd" TagName="DataHeader" Src="Ascx/DataHeader.ascx" %>
<html>
<head><title>数据库备份</title></head>
<body>
<hd:DataHeader runat="server" />
<form id="Form1" runat="server">
<p>备份文件名：<asp:TextBox ID="BackUpUrl" runat="server" /> <asp:Button ID="BackUp" runat="server" Text="备份" /> <asp:Label ID="error" runat="server" /></p>
<p>数据库大小：<asp:Label ID="Data1" runat="server" /> <asp:Button ID="Reduce" runat="server" Text="压缩" /> 压缩后：<asp:Label ID="Data2" runat="server" /> <asp:Label ID="Success" runat="server" /></p>
</form>
</body>
</html>
