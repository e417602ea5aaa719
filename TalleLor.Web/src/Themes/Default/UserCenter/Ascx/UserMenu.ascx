<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.UserCenter.Ascx.UserMenu" %>
<div><asp:Literal ID="Email" runat="server" /> <asp:Literal ID="GroupName" runat="server" /> 积分 <asp:Literal ID="Integral" runat="server" /></div>
<div><a href="/UserCenter/OrderList.aspx">我的订单</a> <a href="/UserCenter/UserAddress.aspx">收货地址</a> <a href="/UserCenter/UserInfoEdit.aspx">个人资料</a> <a href="/UserCenter/UserChangePwd.aspx">修改密码</a></div>
