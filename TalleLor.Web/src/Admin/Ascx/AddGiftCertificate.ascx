<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.AddGiftCertificate" %>
<html>
<head><title>礼券</title></head>
<body>
<form id="form1" runat="server">
<p>礼券名称：<asp:TextBox ID="GCName" runat="server" />
<asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="GCName" ErrorMessage="请填写礼券名称" /></p>
<p>礼券编号：<asp:TextBox ID="GCNumber" runat="server" /></p>
<p>验证码：<asp:TextBox ID="IdentifyingCode" runat="server" />
<asp:RequiredFieldValidator ID="rfvIden" runat="server" ControlToValidate="IdentifyingCode" ErrorMessage="请填写验证码" /></p>
<p>金额：<asp:TextBox ID="GCMoney" runat="server" />
<asp:RequiredFieldValidator ID="rfvMoney" runat="server" ControlToValidate="GCMoney" ErrorMessage="请填写金额" /></p>
<p>开始时间：<input id="StartTime" type="text" runat="server" /></p>
<p>结束时间：<input id="EndTime" type="text" runat="server" /></p>
<p>最低消费金额：<asp:TextBox ID="MinConsumeMoney" runat="server" />
<asp:RequiredFieldValidator ID="rfvMinConsumeMoney" runat="server" ControlToValidate="MinConsumeMoney" ErrorMessage="请填写最低消费金额" /></p>
<p>说明：<asp:TextBox ID="GCExplain" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="Submit" runat="server" Text="添加" OnClick="Submit_Click" /></p>
</form>
</body>
</html>
