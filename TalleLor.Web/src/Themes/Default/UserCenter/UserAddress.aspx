<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.UserCenter.UserAddress" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/UserCenter/Ascx/UserMenu.ascx" TagName="UserMenu" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<html>
<head runat="server"><title>收货地址</title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:UserMenu ID="UserMenu2" runat="server" />
<asp:Repeater ID="RAddressList" runat="server" OnItemDataBound="RAddressList_ItemDataBound" OnItemCommand="RAddressList_ItemCommand">
<ItemTemplate><div><asp:Literal ID="RName" runat="server" /> <asp:Literal ID="RAddress" runat="server" /> <asp:Literal ID="RPostCode" runat="server" /> <asp:Literal ID="RPhone" runat="server" /> <asp:Literal ID="RMoblie" runat="server" /> <asp:Literal ID="REmail" runat="server" /> <asp:HyperLink ID="Edit" runat="server">修改</asp:HyperLink> <asp:LinkButton ID="Del" runat="server" CausesValidation="false">删除</asp:LinkButton></div>
</ItemTemplate>
</asp:Repeater>
<div>姓名 <asp:TextBox ID="Name" runat="server" /><asp:RequiredFieldValidator ID="RName" runat="server" ControlToValidate="Name" ErrorMessage="请输入姓名" Display="Dynamic" /></div>
<div>地址 <asp:TextBox ID="Address" runat="server" /><asp:RequiredFieldValidator ID="RAddress" runat="server" ControlToValidate="Address" ErrorMessage="请输入地址" Display="Dynamic" /></div>
<div>邮编 <asp:TextBox ID="PostCode" runat="server" /><asp:RequiredFieldValidator ID="RPostCode" runat="server" ControlToValidate="PostCode" ErrorMessage="请输入邮编" Display="Dynamic" /></div>
<div>电话 <asp:TextBox ID="Phone" runat="server" /></div>
<div>手机 <asp:TextBox ID="Moblie" runat="server" /></div>
<div>邮箱 <asp:TextBox ID="Email" runat="server" /><asp:RegularExpressionValidator ID="RgEmail" runat="server" ControlToValidate="Email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮箱格式不对" Display="Dynamic" /></div>
<asp:Button ID="Save" runat="server" Text="保存" OnClick="Save_Click" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
