<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.ShopSucceed" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<html>
<head id="Head1" runat="server"><title>订单已提交</title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<div>订单号 <asp:Literal ID="OrderId" runat="server" /></div>
<div>订单总额 <asp:Literal ID="Total" runat="server" /></div>
<asp:Button ID="Pay" runat="server" Text="去付款" OnClick="Pay_Click" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
