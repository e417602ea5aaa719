<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.MemberGiftCertificate" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="LeftMenu" Src="LeftMenu.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<uc1:LeftMenu id="LeftMenu" runat="server" />
<div><asp:Literal id="CurrentUser" runat="server" /></div>
<table>
<asp:Repeater id="GCList" runat="server"><ItemTemplate><tr>
<td><asp:Literal id="gcNumber" runat="server" /></td>
<td><asp:Literal id="gcName" runat="server" /></td>
<td><asp:Literal id="gcMoney" runat="server" /></td>
<td><asp:Literal id="endTime" runat="server" /></td>
<td><asp:Literal id="gcCount" runat="server" /></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<p>礼券号码：<asp:TextBox id="GCNumber" runat="server" /> 验证码：<asp:TextBox id="IdentifyingCode" runat="server" />
<asp:Button id="Submit" runat="server" Text="激活" OnClick="Submit_Click" /></p>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
