<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.OrderSuccess" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title></title></head>
<body>
<form id="ShowOrder" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<img id="Logo" runat="server" alt="" />
<p>订单号：<asp:Literal id="OrderFormNum" runat="server" /> 金额：<asp:Literal id="OrderMoney" runat="server" /></p>
<p><asp:Button id="OnlinePay" runat="server" Text="在线支付" /></p>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
