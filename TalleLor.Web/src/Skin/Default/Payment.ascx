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
<p><asp:Literal id="CNameListTitle" runat="server" Text="收货人：" /><asp:DropDownList id="CNameList" runat="server" AutoPostBack="true" /></p>
<p>姓名：<asp:TextBox id="CName" runat="server" />
<asp:RequiredFieldValidator id="RCName" runat="server" ControlToValidate="CName" ErrorMessage="姓名" Display="Dynamic">*</asp:RequiredFieldValidator></p>
<p>E-MAIL地址：<asp:TextBox id="CEmail" runat="server" />
<asp:RegularExpressionValidator id="RCEmail" runat="server" ControlToValidate="CEmail" ErrorMessage="E-MAIL地址" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic">*</asp:RegularExpressionValidator></p>
<p>电话：<asp:TextBox id="CTelephone" runat="server" />
<asp:RegularExpressionValidator id="RECTelephone" runat="server" ControlToValidate="CTelephone" ErrorMessage="电话" ValidationExpression="[\d-]+" Display="Dynamic">*</asp:RegularExpressionValidator></p>
<p>邮编：<asp:TextBox id="CZipCode" runat="server" />
<asp:RequiredFieldValidator id="RCZipCode" runat="server" ControlToValidate="CZipCode" ErrorMessage="邮编" Display="Dynamic">*</asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="RECZipCode" runat="server" ControlToValidate="CZipCode" ErrorMessage="邮编" ValidationExpression="\d{6}" Display="Dynamic">*</asp:RegularExpressionValidator></p>
<p>地址：<asp:TextBox id="CAddress" runat="server" />
<asp:RequiredFieldValidator id="RCAddress" runat="server" ControlToValidate="CAddress" ErrorMessage="地址" Display="Dynamic">*</asp:RequiredFieldValidator></p>
<a name="infon02"></a>
<table>
<asp:Repeater id="SendMethod" runat="server"><ItemTemplate><tr>
<td><asp:Literal id="SendMethodID" runat="server" /></td>
<td><asp:Literal id="SendMethodMoney" runat="server" /></td>
<td><asp:Literal id="SendMethodArea" runat="server" /></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<asp:Literal id="SendMethodErr" runat="server" Visible="false" Text="请选择配送方式！" />
<a name="infon03"></a>
<table>
<asp:Repeater id="PayMentInfo" runat="server"><ItemTemplate><tr>
<td><asp:Literal id="PayMentID" runat="server" /></td>
<td><asp:Literal id="PayMentDetail" runat="server" /></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<asp:Literal id="PayMentErr" runat="server" Visible="false" Text="请选择支付方式！" />
<a name="infon04"></a>
<p><asp:CheckBox id="NeedInvoice" runat="server" Text="发票" /> 发票抬头：<asp:TextBox id="InvoiceTitle" runat="server" /></p>
<p>备注：<asp:TextBox id="Remark" runat="server" TextMode="MultiLine" /></p>
<p><asp:ImageButton id="SavePayMent" runat="server" AlternateText="下一步" /></p>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
