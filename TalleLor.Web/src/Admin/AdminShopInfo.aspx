<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminShopInfo" %>
<html>
<head><title>商店概况</title></head>
<body>
<form id="Form1" runat="server">
<p>管理员 <asp:Literal ID="UserName" runat="server" />，上次登录 <asp:Literal ID="LastLoginTime" runat="server" /></p>
<p><asp:Literal ID="OrderCount" runat="server" /></p>
<p><asp:Literal ID="LeaveWordCount" runat="server" /></p>
<p><asp:Literal ID="SiteMessageCount" runat="server" /></p>
<p><asp:Literal ID="CommentCount" runat="server" /></p>
<p><asp:Literal ID="GoodsAlertCount" runat="server" /></p>
<p><asp:Literal ID="GoodsCount" runat="server" /></p>
<p>图片空间 <asp:Literal ID="ImgSpace" runat="server" />，数据空间 <asp:Literal ID="DataSpace" runat="server" />，共 <asp:Literal ID="SumSpace" runat="server" />
<asp:LinkButton ID="reFileSize" runat="server" Text="重新统计" OnClick="reFileSize_Click" /></p>
<p>订单号 <asp:TextBox ID="OrderForm" runat="server" /> <asp:Button ID="OrderSearch" runat="server" Text="查找订单" /></p>
<p>会员 <asp:TextBox ID="MemberInfo" runat="server" /> <asp:Button ID="MeberSearch" runat="server" Text="查找会员" /></p>
<p>今日注册的会员</p>
<div id="ListMeber">
<table>
<asp:Repeater ID="MListInfo" runat="server">
<ItemTemplate>
<tr id="mj" runat="server"><td runat="server"><a id="MemberName" runat="server"></a></td><td id="JoinDate" runat="server"></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
</div>
</form>
</body>
</html>
