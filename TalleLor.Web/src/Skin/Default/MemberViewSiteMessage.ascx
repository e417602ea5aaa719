<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.MemberViewSiteMessage" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="LeftMenu" Src="LeftMenu.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title><asp:Literal id="HeaderTitle" runat="server" /></title></head>
<body>
<form id="form" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<uc1:LeftMenu id="LeftMenu" runat="server" />
<div><asp:Literal id="CurrentUser" runat="server" /> (<asp:Literal id="TotalCount" runat="server" />)</div>
<p><asp:Literal id="SendDate" runat="server" /> <asp:Literal id="SendUser" runat="server" /> &gt; <asp:Literal id="RecipientUser" runat="server" /></p>
<h3><asp:Literal id="Subject" runat="server" /></h3>
<div><asp:Literal id="Content" runat="server" /></div>
<p><asp:Button id="Reply" runat="server" Text="回复" OnClick="Reply_Click" CausesValidation="false" /> <asp:Button id="Del" runat="server" Text="删除" OnClick="Del_Click" CausesValidation="false" /></p>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
