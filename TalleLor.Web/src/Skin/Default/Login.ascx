<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.Login" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title><asp:Literal id="HeaderTitle" runat="server" /></title></head>
<body>
<form id="form" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<div><asp:Literal id="HeaderBulletinDate" runat="server" /></div>
<p>E-MAIL地址：<input type="text" id="EmailAddress" runat="server" />
<asp:RequiredFieldValidator id="REmailAddress" runat="server" ControlToValidate="EmailAddress" Display="Dynamic">*</asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="ReEmailAddress" runat="server" ControlToValidate="EmailAddress" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic">*</asp:RegularExpressionValidator>
<asp:Literal id="ErrorEmail" runat="server" /></p>
<p>密码：<input type="password" id="Password" runat="server" />
<asp:RequiredFieldValidator id="RPassword" runat="server" ControlToValidate="Password" Display="Dynamic">*</asp:RequiredFieldValidator>
<asp:Literal id="ErrorPassword" runat="server" /></p>
<p>验证码：<asp:TextBox id="ValidateCode" runat="server" MaxLength="4" /> <img src="ValiDateCode.aspx" alt="" />
<asp:RequiredFieldValidator id="RValidateCode" runat="server" ControlToValidate="ValidateCode" Display="Dynamic">*</asp:RequiredFieldValidator>
<asp:Literal id="InValidateCode" runat="server" /></p>
<p><input type="submit" id="Submit" runat="server" value="登录" />
<a id="RegisterLink" runat="server">注册</a> <a href="GetPassword.aspx">取回密码</a></p>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
