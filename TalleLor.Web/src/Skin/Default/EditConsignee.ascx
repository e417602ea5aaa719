<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.EditConsignee" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="LeftMenu" Src="LeftMenu.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<uc1:LeftMenu id="LeftMenu" runat="server" />
<div><asp:Literal id="CurrentUser" runat="server" /></div>
<p>姓名：<input type="text" id="Name" runat="server" />
<asp:RequiredFieldValidator id="RName" runat="server" ControlToValidate="Name" Display="Dynamic">*</asp:RequiredFieldValidator></p>
<p>地址：<input type="text" id="Address" runat="server" />
<asp:RequiredFieldValidator id="RAddress" runat="server" ControlToValidate="Address" Display="Dynamic">*</asp:RequiredFieldValidator></p>
<p>邮编：<input type="text" id="ZipCode" runat="server" />
<asp:RequiredFieldValidator id="RZipCode" runat="server" ControlToValidate="ZipCode" Display="Dynamic">*</asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="ReZipCode" runat="server" ControlToValidate="ZipCode" ValidationExpression="\d{6}" Display="Dynamic">*</asp:RegularExpressionValidator></p>
<p>电话：<input type="text" id="Telephone" runat="server" /></p>
<p>E-MAIL地址：<input type="text" id="Email" runat="server" />
<asp:RequiredFieldValidator id="REmail" runat="server" ControlToValidate="Email" Display="Dynamic">*</asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="ReEmail" runat="server" ControlToValidate="Email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic">*</asp:RegularExpressionValidator></p>
<p><input type="submit" id="Add" runat="server" value="添加" /></p>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
