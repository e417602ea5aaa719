<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.LeftMenu" %>
<%@ Register TagPrefix="uc1" TagName="UserGradeInfo" Src="UserGradeInfo.ascx" %>
<div>
<p><asp:Literal id="CurrentUser" runat="server" /></p>
<uc1:UserGradeInfo id="UserGradeInfo1" runat="server" />
<ul>
<li><a href="MemberShip.aspx?c=1">订单管理</a></li>
<li><a href="MemberShip.aspx?c=2">收货人信息</a></li>
<li><a href="MemberShip.aspx?c=7">添加收货人</a></li>
<li><a href="MemberShip.aspx?c=12">收到的站内短信</a></li>
<li><a href="MemberShip.aspx?c=12&amp;os=1">发出的站内短信</a></li>
<li><a href="MemberShip.aspx?c=13">发送站内短信</a></li>
<li><a href="MemberShip.aspx?c=3">我的收藏夹</a></li>
<li><a href="MemberShip.aspx?c=4">我的礼券</a></li>
<li><a href="MemberShip.aspx?c=5">修改登录密码</a></li>
<li><a href="MemberShip.aspx?c=6">修改E-MAIL地址</a></li>
</ul>
</div>
