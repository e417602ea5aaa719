<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.OnlineReceive" %>
<html>
<head><title></title></head>
<body>
<form id="Form1" runat="server">
<p>订单号：<asp:Literal id="OrderFormNum" runat="server" /> 金额：<asp:Literal id="OrderFormMoney" runat="server" /> 支付时间：<asp:Literal id="PayDate" runat="server" /></p>
</form>
</body>
</html>
