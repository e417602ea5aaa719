<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.OnlineReceive" %>
<html>
<head><title></title></head>
<body>
<form id="Form1" runat="server">
<p>Order: <asp:Literal id="OrderFormNum" runat="server" /> Amount: <asp:Literal id="OrderFormMoney" runat="server" /> Paid: <asp:Literal id="PayDate" runat="server" /></p>
</form>
</body>
</html>
