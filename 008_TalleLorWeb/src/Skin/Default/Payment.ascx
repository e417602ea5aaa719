<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.Payment" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title></title></head>
<body>
<form id="PayMent" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<img id="Logo" runat="server" alt="" />
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
<a name="infon01"></a>
<p><asp:Literal id="CNameListTitle" runat="server" Text="Consignees: " /><asp:DropDownList id="CNameList" runat="server" AutoPostBack="true" /></p>
<p>Name: <asp:TextBox id="CName" runat="server" />
<asp:RequiredFieldValidator id="RCName" runat="server" ControlToValidate="CName" ErrorMessage="Name" Display="Dynamic">*</asp:RequiredFieldValidator></p>
<p>E-mail: <asp:TextBox id="CEmail" runat="server" />
<asp:RegularExpressionValidator id="RCEmail" runat="server" ControlToValidate="CEmail" ErrorMessage="E-mail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic">*</asp:RegularExpressionValidator></p>
<p>Telephone: <asp:TextBox id="CTelephone" runat="server" />
<asp:RegularExpressionValidator id="RECTelephone" runat="server" ControlToValidate="CTelephone" ErrorMessage="Telephone" ValidationExpression="[\d-]+" Display="Dynamic">*</asp:RegularExpressionValidator></p>
<p>Zip code: <asp:TextBox id="CZipCode" runat="server" />
<asp:RequiredFieldValidator id="RCZipCode" runat="server" ControlToValidate="CZipCode" ErrorMessage="Zip code" Display="Dynamic">*</asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="RECZipCode" runat="server" ControlToValidate="CZipCode" ErrorMessage="Zip code" ValidationExpression="\d{6}" Display="Dynamic">*</asp:RegularExpressionValidator></p>
<p>Address: <asp:TextBox id="CAddress" runat="server" />
<asp:RequiredFieldValidator id="RCAddress" runat="server" ControlToValidate="CAddress" ErrorMessage="Address" Display="Dynamic">*</asp:RequiredFieldValidator></p>
<a name="infon02"></a>
<table>
<asp:Repeater id="SendMethod" runat="server"><ItemTemplate><tr>
<td><asp:Literal id="SendMethodID" runat="server" /></td>
<td><asp:Literal id="SendMethodMoney" runat="server" /></td>
<td><asp:Literal id="SendMethodArea" runat="server" /></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<asp:Literal id="SendMethodErr" runat="server" Visible="false" Text="Choose a send method." />
<a name="infon03"></a>
<table>
<asp:Repeater id="PayMentInfo" runat="server"><ItemTemplate><tr>
<td><asp:Literal id="PayMentID" runat="server" /></td>
<td><asp:Literal id="PayMentDetail" runat="server" /></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<asp:Literal id="PayMentErr" runat="server" Visible="false" Text="Choose a payment method." />
<a name="infon04"></a>
<p><asp:CheckBox id="NeedInvoice" runat="server" Text="Invoice" /> Title: <asp:TextBox id="InvoiceTitle" runat="server" /></p>
<p>Remark: <asp:TextBox id="Remark" runat="server" TextMode="MultiLine" /></p>
<p><asp:ImageButton id="SavePayMent" runat="server" AlternateText="Next" /></p>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
