<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminOnlinePay" %>
<html>
<head><title>在线支付</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="OnlinePayInfo" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="OnlinePayName" HeaderText="名称" />
<asp:BoundColumn DataField="OnlineAccount" HeaderText="帐户" />
<asp:BoundColumn DataField="OnlineKey" HeaderText="密钥" />
<asp:ButtonColumn DataTextField="IsDefault" HeaderText="默认" />
<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="OnlinePayID" DataNavigateUrlFormatString="AdminOnlinePay.aspx?id={0}" />
</Columns>
</asp:DataGrid>
<asp:Panel ID="OnlinePayEdit" runat="server" Visible="false">
<p>名称：<asp:Label ID="OnlinePayName" runat="server" /></p>
<p>帐户：<asp:TextBox ID="OnlineAccount" runat="server" /></p>
<p>密钥：<asp:TextBox ID="OnlinePayKey" runat="server" /></p>
<p>说明：<asp:TextBox ID="OnlineIntro" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="Save" runat="server" Text="保存" /></p>
</asp:Panel>
</form>
</body>
</html>
