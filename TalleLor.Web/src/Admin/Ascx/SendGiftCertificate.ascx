<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.SendGiftCertificate" %>
<html>
<head><title>发放礼券</title></head>
<body>
<form id="form1" runat="server">
<p>礼券：<asp:DropDownList ID="GCID" runat="server" /></p>
<p>会员Email（每行一个）：<asp:TextBox ID="Emails" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="Send" runat="server" Text="发放" OnClick="Send_Click" /></p>
<p><asp:Literal ID="Result" runat="server" /></p>
</form>
</body>
</html>
