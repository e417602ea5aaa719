<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.OrderInfo" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title></title></head>
<body>
<form id="ShowOrder" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<img id="Logo" runat="server" alt="" />
<p><asp:HyperLink id="EditGoods" runat="server">修改商品</asp:HyperLink></p>
<table>
<asp:Repeater id="GoodsList" runat="server"><ItemTemplate><tr>
<td><asp:Literal id="GoodsName" runat="server" /></td>
<td><asp:Literal id="GoodsUnit" runat="server" /></td>
<td><asp:Literal id="MarketPrice" runat="server" /></td>
<td><asp:Literal id="MemberPrice" runat="server" /></td>
<td><asp:Literal id="GoodsCount" runat="server" /></td>
<td><asp:Literal id="SubTotal" runat="server" /></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<table>
<tr><td>商品金额：</td><td><asp:Literal id="GoodsTotalMoney" runat="server" /></td></tr>
<tr><td>积分：</td><td><asp:Literal id="GoodsTotalJifen" runat="server" /></td></tr>
<tr id="showDiscount" runat="server"><td><asp:Literal id="groupInfo" runat="server" /></td><td><asp:Literal id="DiscountGoodsTotalMoney" runat="server" /></td></tr>
<tr><td>运费：</td><td><asp:Literal id="PayMentMoney" runat="server" /></td></tr>
<tr><td>总金额：</td><td><asp:Literal id="SumMoney" runat="server" /></td></tr>
</table>
<p><input type="button" id="Save" runat="server" value="提交订单" /></p>
<asp:Panel id="ShowGC" runat="server">
<table>
<asp:Repeater id="GCList" runat="server"><ItemTemplate><tr>
<td><asp:CheckBox id="CheckGC" runat="server" /><asp:Literal id="GCID" runat="server" /></td>
<td><asp:Literal id="GCName" runat="server" /></td>
<td><asp:Literal id="GCMoney" runat="server" /></td>
</tr></ItemTemplate></asp:Repeater>
</table>
</asp:Panel>
<p><asp:HyperLink id="EditAddress" runat="server">修改</asp:HyperLink>
<asp:Literal id="CName" runat="server" />, <asp:Literal id="CTelephone" runat="server" />, <asp:Literal id="CEmail" runat="server" />, <asp:Literal id="CZipCode" runat="server" />, <asp:Literal id="CAddress" runat="server" /></p>
<p><asp:HyperLink id="EditSendMethod" runat="server">修改</asp:HyperLink>
<asp:Literal id="SendMethodName" runat="server" /> <asp:Literal id="SendMethodDetail" runat="server" /></p>
<p><asp:HyperLink id="EditPayMent" runat="server">修改</asp:HyperLink>
<asp:Literal id="PayMentName" runat="server" /> <asp:Literal id="PayMentDetail" runat="server" /></p>
<p><asp:HyperLink id="EditInvoice" runat="server">修改</asp:HyperLink>
<asp:Literal id="NeedInvoice" runat="server" Text="发票：" /><asp:Literal id="InvoiceTitle" runat="server" /></p>
<p><input type="button" id="Save1" runat="server" value="提交订单" /></p>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
