<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.UserDetail" %>
<html>
<head><title>会员资料</title></head>
<body>
<form runat="server">
<p>用户名：<input type="text" id="name" runat="server" /></p>
<p>真实姓名：<input type="text" id="realName" runat="server" /></p>
<p>性别：<input type="radio" id="sex" runat="server" /></p>
<p>生日：<input type="text" id="birthday" runat="server" /></p>
<p>Email：<input type="text" id="email" runat="server" /></p>
<p>地址：<input type="text" id="Address" runat="server" /></p>
<p>邮编：<input type="text" id="ZipCode" runat="server" /></p>
<p>手机：<input type="text" id="Mobile" runat="server" /></p>
<p>电话：<input type="text" id="Telephone" runat="server" /></p>
<p>注册时间：<input type="text" id="joinDate" runat="server" /></p>
<p>IP：<input type="text" id="ip" runat="server" /></p>
<p><input type="button" id="save" runat="server" value="保存" /></p>
</form>
</body>
</html>
