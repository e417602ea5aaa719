<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.MemberSendSiteMessage" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="LeftMenu" Src="LeftMenu.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<%@ Register TagPrefix="tl" Namespace="TalleLor.Controls" Assembly="TalleLor.Controls" %>
<html>
<head><title><asp:Literal id="HeaderTitle" runat="server" /></title></head>
<body>
<form id="form" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<uc1:LeftMenu id="LeftMenu" runat="server" />
<div><asp:Literal id="CurrentUser" runat="server" /> (<asp:Literal id="TotalCount" runat="server" />)</div>
<p>主题：<asp:TextBox id="Subject" runat="server" />
<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="Subject" Display="Dynamic">*</asp:RequiredFieldValidator></p>
<p><tl:HtmlEditor ID="Content" runat="server" /></p>
<p><asp:Button id="Send" runat="server" Text="发送" OnClick="Send_Click" /></p>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
