<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.Register" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title><asp:Literal id="HeaderTitle" runat="server" /></title></head>
<body>
<form id="form" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<div><asp:Literal id="HeaderBulletinDate" runat="server" /></div>
<p>E-MAIL地址：<asp:TextBox id="Email" runat="server" />
<asp:RequiredFieldValidator id="REmail" runat="server" ControlToValidate="Email" Display="Dynamic">*</asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="ReEmail" runat="server" ControlToValidate="Email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic">*</asp:RegularExpressionValidator>
<asp:Literal id="ExitEmail" runat="server" /></p>
<p>备用E-MAIL地址：<asp:TextBox id="BEmail" runat="server" />
<asp:RegularExpressionValidator id="BCEmail" runat="server" ControlToValidate="BEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic">*</asp:RegularExpressionValidator></p>
<p>密码：<asp:TextBox id="Password" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator id="RPassword" runat="server" ControlToValidate="Password" Display="Dynamic">*</asp:RequiredFieldValidator></p>
<p>确认密码：<asp:TextBox id="PasswordAgain" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator id="RPasswordAgain" runat="server" ControlToValidate="PasswordAgain" Display="Dynamic">*</asp:RequiredFieldValidator>
<asp:CompareValidator id="CpPassword" runat="server" ControlToValidate="PasswordAgain" ControlToCompare="Password" Display="Dynamic">*</asp:CompareValidator></p>
<p>验证码：<asp:TextBox id="ValidateCode" runat="server" MaxLength="4" /> <img src="ValiDateCode.aspx" alt="" />
<asp:RequiredFieldValidator id="RValidateCode" runat="server" ControlToValidate="ValidateCode" Display="Dynamic">*</asp:RequiredFieldValidator>
<asp:Literal id="InValidateCode" runat="server" /></p>
<p><asp:CheckBox id="isAddInfo" runat="server" Text="填写详细信息" /></p>
<p>真实姓名：<asp:TextBox id="realName" runat="server" /></p>
<p>身份证：<asp:TextBox id="identityCard" runat="server" /></p>
<p><asp:RadioButton id="man" runat="server" GroupName="sex" Checked="true" Text="男" /> <asp:RadioButton id="women" runat="server" GroupName="sex" Text="女" /></p>
<p>生日：<asp:TextBox id="year" runat="server" MaxLength="4" />
<asp:RegularExpressionValidator id="ReYear" runat="server" ControlToValidate="year" ValidationExpression="\d{4}" Display="Dynamic">*</asp:RegularExpressionValidator>
<asp:DropDownList id="month" runat="server" /> <asp:DropDownList id="day" runat="server" /></p>
<p>国家：<asp:DropDownList id="country" runat="server" /> 省份：<asp:DropDownList id="state" runat="server" /> 城市：<select id="city" runat="server"></select>
<input type="hidden" id="cityHidden" runat="server" /></p>
<p>地址：<asp:TextBox id="address" runat="server" /></p>
<p>邮编：<asp:TextBox id="zipCode" runat="server" />
<asp:RegularExpressionValidator id="ReZipCode" runat="server" ControlToValidate="zipCode" ValidationExpression="\d{6}" Display="Dynamic">*</asp:RegularExpressionValidator></p>
<p>手机：<asp:TextBox id="mobile" runat="server" />
<asp:RegularExpressionValidator id="ReMobile" runat="server" ControlToValidate="mobile" ValidationExpression="\d{11}" Display="Dynamic">*</asp:RegularExpressionValidator></p>
<p>电话：<asp:TextBox id="telphone1" runat="server" />-<asp:TextBox id="telphone2" runat="server" />-<asp:TextBox id="telphone3" runat="server" /></p>
<p><asp:TextBox id="ServerClause" runat="server" TextMode="MultiLine" ReadOnly="true" /></p>
<p><input type="submit" id="Submit" runat="server" value="注册" onserverclick="Submit_ServerClick" /></p>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
