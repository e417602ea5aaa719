<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.GoodsProviderKeyChange2" %>
<html>
<head><title>用导入的密钥解密供货商</title></head>
<body>
<form id="form1" runat="server">
<p><a href="GoodsProvider.aspx?op=4&amp;ac=unencryptall">全部解密</a> <a href="GoodsProvider.aspx?op=4&amp;ac=getindex">进度</a></p>
<p>密钥 <asp:TextBox ID="key" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="key" ErrorMessage="请输入密钥" />
<asp:Button ID="save" runat="server" Text="确定" /></p>
<p><asp:Literal ID="result" runat="server" /></p>
<asp:DataGrid ID="providerList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="RealName" HeaderText="名称" />
<asp:BoundColumn DataField="Tel" HeaderText="电话" />
<asp:BoundColumn DataField="QQ" HeaderText="QQ" />
<asp:BoundColumn DataField="MSN" HeaderText="MSN" />
<asp:BoundColumn DataField="EMail" HeaderText="Email" />
<asp:BoundColumn DataField="HomePage" HeaderText="主页" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
