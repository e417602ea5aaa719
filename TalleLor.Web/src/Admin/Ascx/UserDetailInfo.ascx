<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.UserDetailInfo" %>
<html>
<head><title>详细资料</title></head>
<body>
<p>姓名：<asp:Label ID="userName" runat="server" /></p>
<p>性别：<asp:Label ID="sex" runat="server" /></p>
<p>生日：<asp:Label ID="birthday" runat="server" /></p>
<p>身份证：<asp:Label ID="identityCard" runat="server" /></p>
<p>国家：<asp:Label ID="country" runat="server" /> 省份：<asp:Label ID="state" runat="server" /> 城市：<asp:Label ID="city" runat="server" /></p>
<p>地址：<asp:Label ID="address" runat="server" /> 邮编：<asp:Label ID="zipCode" runat="server" /></p>
<p>电话：<asp:Label ID="homeTelphone" runat="server" /> 手机：<asp:Label ID="mobile" runat="server" /></p>
</body>
</html>
