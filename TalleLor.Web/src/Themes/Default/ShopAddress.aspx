<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.ShopAddress" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<html>
<head runat="server"><title>收货信息</title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<asp:Repeater ID="RAddressList" runat="server" OnItemDataBound="RAddressList_ItemDataBound" OnItemCommand="RAddressList_ItemCommand">
<ItemTemplate><div><asp:Literal ID="RName" runat="server" /> <asp:Literal ID="RAddress" runat="server" /> <asp:Literal ID="RPostCode" runat="server" /> <asp:Literal ID="RPhone" runat="server" /> <asp:Literal ID="RMoblie" runat="server" /> <asp:Literal ID="REmail" runat="server" /> <asp:Button ID="SelectAddress" runat="server" Text="使用此地址" CausesValidation="false" /></div>
</ItemTemplate>
</asp:Repeater>
<h3>收货人</h3>
<div>姓名 <asp:TextBox ID="Name" runat="server" /><asp:RequiredFieldValidator ID="RfName" runat="server" ControlToValidate="Name" ErrorMessage="请输入收货人姓名" Display="Dynamic" /></div>
<div>地址 <asp:TextBox ID="Address" runat="server" /><asp:RequiredFieldValidator ID="RfAddress" runat="server" ControlToValidate="Address" ErrorMessage="请输入地址" Display="Dynamic" /></div>
<div>邮编 <asp:TextBox ID="PostCode" runat="server" /><asp:RequiredFieldValidator ID="RfPostCode" runat="server" ControlToValidate="PostCode" ErrorMessage="请输入邮编" Display="Dynamic" /></div>
<div>电话 <asp:TextBox ID="Phone" runat="server" /></div>
<div>手机 <asp:TextBox ID="Moblie" runat="server" /></div>
<div>邮箱 <asp:TextBox ID="Email" runat="server" /><asp:RegularExpressionValidator ID="RgEmail" runat="server" ControlToValidate="Email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮箱格式不对" Display="Dynamic" /></div>
<h3>配送方式</h3>
<asp:Repeater ID="shippingList" runat="server" OnItemDataBound="shippingList_ItemDataBound">
<ItemTemplate><div><asp:Literal ID="ShippingName" runat="server" /> <asp:Literal ID="ShippingDescription" runat="server" /></div>
</ItemTemplate>
</asp:Repeater>
<h3>支付方式</h3>
<asp:Repeater ID="PayMentList" runat="server" OnItemDataBound="PayMentList_ItemDataBound">
<ItemTemplate><div><asp:Literal ID="PayMentName" runat="server" /> <asp:Literal ID="PayMentDescription" runat="server" /></div>
</ItemTemplate>
</asp:Repeater>
<asp:Button ID="Save" runat="server" Text="下一步" OnClick="Save_Click" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
