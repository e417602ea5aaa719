<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.GiftCertificateList" %>
<html>
<head><title>礼券</title></head>
<body>
<form id="form1" runat="server">
<p><a href="AdminGiftCertificate.aspx?op=1">添加礼券</a> <a href="AdminGiftCertificate.aspx?op=2">发放礼券</a></p>
<asp:DataGrid ID="GCList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="GCID" HeaderText="编号" />
<asp:BoundColumn DataField="GCName" HeaderText="名称" />
<asp:BoundColumn DataField="GCNumber" HeaderText="礼券编号" />
<asp:BoundColumn DataField="GCMoney" HeaderText="金额" />
<asp:BoundColumn DataField="MinConsumeMoney" HeaderText="最低消费" />
<asp:BoundColumn DataField="StartTime" HeaderText="开始时间" />
<asp:BoundColumn DataField="EndTime" HeaderText="结束时间" />
<asp:BoundColumn DataField="GCID" HeaderText="状态" />
<asp:TemplateColumn HeaderText="操作"><ItemTemplate><asp:HyperLink ID="edit" runat="server" Text="修改" /> <asp:LinkButton ID="del" runat="server" CommandName="del" Text="删除" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
