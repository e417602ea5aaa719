<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AddSendMethod" %>
<html>
<head><title>配送方式</title></head>
<body>
<form id="Form1" runat="server">
<p>名称：<asp:TextBox ID="SendMethodName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="SendMethodName" ErrorMessage="请填写名称" /></p>
<p>配送区域：<asp:TextBox ID="SendMethodArea" runat="server" TextMode="MultiLine" /></p>
<p>运费方式：<asp:RadioButtonList ID="SendType" runat="server" RepeatDirection="Horizontal" AutoPostBack="true">
<asp:ListItem Selected="True">固定运费</asp:ListItem>
<asp:ListItem>按重量计费</asp:ListItem>
</asp:RadioButtonList></p>
<asp:Panel ID="SendMoney1" runat="server">
<p>运费：<asp:TextBox ID="SendMethodMoney1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="SendMethodMoney1" ErrorMessage="请填写运费" /></p>
</asp:Panel>
<asp:Panel ID="SendMoney2" runat="server" Visible="false">
<p>首重费用：<asp:TextBox ID="SendMethodMoney2" runat="server" /> 首重：<asp:TextBox ID="SendMethodWeight" runat="server" /></p>
<p>续重单位：<asp:TextBox ID="SendMethodUnit" runat="server" /> 续重费用：<asp:TextBox ID="SendMethodPerUnit" runat="server" /> 最高运费：<asp:TextBox ID="SendMethodMaxMoney" runat="server" /></p>
</asp:Panel>
<p><asp:RadioButton ID="ReleaseType1" runat="server" GroupName="ReleaseType" Text="不减免运费" /></p>
<p><asp:RadioButton ID="ReleaseType2" runat="server" GroupName="ReleaseType" Text="减免运费" />：
订单满<asp:TextBox ID="MinOrderMoney1" runat="server" />元减免<asp:TextBox ID="ReleaseCharge" runat="server" />元；
订单满<asp:TextBox ID="MinOrderMoney2" runat="server" />元最多收<asp:TextBox ID="MaxCharge" runat="server" />元；
订单满<asp:TextBox ID="MinOrderMoney3" runat="server" />元免运费</p>
<p><asp:Button ID="Save" runat="server" Text="添加" /></p>
</form>
</body>
</html>
