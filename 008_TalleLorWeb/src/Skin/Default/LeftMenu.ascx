<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.LeftMenu" %>
<%@ Register TagPrefix="uc1" TagName="UserGradeInfo" Src="UserGradeInfo.ascx" %>
<div>
<p><asp:Literal id="CurrentUser" runat="server" /></p>
<uc1:UserGradeInfo id="UserGradeInfo1" runat="server" />
<ul>
<li><a href="MemberShip.aspx?c=1">Orders</a></li>
<li><a href="MemberShip.aspx?c=2">Consignees</a></li>
<li><a href="MemberShip.aspx?c=7">Add consignee</a></li>
<li><a href="MemberShip.aspx?c=12">Messages received</a></li>
<li><a href="MemberShip.aspx?c=12&amp;os=1">Messages sent</a></li>
<li><a href="MemberShip.aspx?c=13">Write message</a></li>
<li><a href="MemberShip.aspx?c=3">Favourites</a></li>
<li><a href="MemberShip.aspx?c=4">Gift certificates</a></li>
<li><a href="MemberShip.aspx?c=5">Password</a></li>
<li><a href="MemberShip.aspx?c=6">E-mail</a></li>
</ul>
</div>
