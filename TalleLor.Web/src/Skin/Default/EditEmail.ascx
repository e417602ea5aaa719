<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.EditEmail" %>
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
<p>E-MAIL地址：<asp:TextBox id="OldEmail" runat="server" ReadOnly="true" />
<asp:RequiredFieldValidator id="ROldEmail" runat="server" ControlToValidate="OldEmail" Display="Dynamic">*</asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="ReOldEmail" runat="server" ControlToValidate="OldEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic">*</asp:RegularExpressionValidator></p>
<p>密码：<asp:TextBox id="Password" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator id="RPassword" runat="server" ControlToValidate="Password" Display="Dynamic">*</asp:RequiredFieldValidator>
<asp:Literal id="ErrorPassword" runat="server" /></p>
<p>新E-MAIL地址：<asp:TextBox id="NewEmail" runat="server" />
<asp:RequiredFieldValidator id="RNewEmail" runat="server" ControlToValidate="NewEmail" Display="Dynamic">*</asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="ReNewEmail" runat="server" ControlToValidate="NewEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic">*</asp:RegularExpressionValidator>
<asp:Literal id="ExistEmail" runat="server" /></p>
<p>确认新E-MAIL地址：<asp:TextBox id="NewEmailAgain" runat="server" />
<asp:RequiredFieldValidator id="RNewEmailAgain" runat="server" ControlToValidate="NewEmailAgain" Display="Dynamic">*</asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="ReNewEmailAgain" runat="server" ControlToValidate="NewEmailAgain" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic">*</asp:RegularExpressionValidator>
<asp:CompareValidator id="CpNewEmailAgain" runat="server" ControlToValidate="NewEmailAgain" ControlToCompare="NewEmail" Display="Dynamic">*</asp:CompareValidator></p>
<p><asp:Button id="Save" runat="server" Text="保存" /></p>
</asp:Panel>
<asp:Panel id="SucceessEdited" runat="server" Visible="false"><p>操作成功！<a href="Login.aspx">登录</a></p></asp:Panel>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
