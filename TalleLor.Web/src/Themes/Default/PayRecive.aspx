<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.PayRecive" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<html>
<head id="Head1" runat="server"><title>支付结果</title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<div>订单号 <asp:Literal ID="OrderId" runat="server" /></div>
<div>金额 <asp:Literal ID="Total" runat="server" /></div>
<div>日期 <asp:Literal ID="PayDate" runat="server" /></div>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
