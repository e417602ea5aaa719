<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.OrderSuccess" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title></title></head>
<body>
<form id="ShowOrder" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<img id="Logo" runat="server" alt="" />
<p>Order: <asp:Literal id="OrderFormNum" runat="server" /> Amount: <asp:Literal id="OrderMoney" runat="server" /></p>
<p><asp:Button id="OnlinePay" runat="server" Text="Pay online" /></p>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
