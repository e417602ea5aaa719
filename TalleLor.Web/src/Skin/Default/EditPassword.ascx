<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.EditPassword" %>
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
<asp:Panel id="EditTable" runat="server">
<p>原密码：<asp:TextBox id="OldPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator id="ROldPassword" runat="server" ControlToValidate="OldPassword" Display="Dynamic">*</asp:RequiredFieldValidator>
<asp:Literal id="ErrorPassword" runat="server" /></p>
<p>新密码：<asp:TextBox id="NewPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator id="RNewPassword" runat="server" ControlToValidate="NewPassword" Display="Dynamic">*</asp:RequiredFieldValidator></p>
<p>确认新密码：<asp:TextBox id="RePassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator id="RRePassword" runat="server" ControlToValidate="RePassword" Display="Dynamic">*</asp:RequiredFieldValidator>
<asp:CompareValidator id="CpRePassword" runat="server" ControlToValidate="RePassword" ControlToCompare="NewPassword" Display="Dynamic">*</asp:CompareValidator></p>
<p><asp:Button id="Save" runat="server" Text="保存" /></p>
</asp:Panel>
<asp:Panel id="SuccessEdit" runat="server" Visible="false"><p>操作成功！<a href="Login.aspx">登录</a></p></asp:Panel>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
