<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.EmailTypeList" %>
<html>
<head><title>邮件模板</title></head>
<body>
<p><a href="AdminEmail.aspx?op=2">邮件设置</a></p>
<asp:DataGrid ID="emailList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="EmailType" HeaderText="类型" />
<asp:BoundColumn DataField="EmailTitle" HeaderText="标题" />
<asp:BoundColumn DataField="IsSend" HeaderText="发送" />
<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="ID" DataNavigateUrlFormatString="../AdminEmail.aspx?op=1&amp;ID={0}" />
</Columns>
</asp:DataGrid>
</body>
</html>
