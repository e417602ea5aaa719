<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.ImageList" %>
<%@ Register TagPrefix="tl" Namespace="TalleLor.Controls" Assembly="TalleLor.Controls" %>
<html>
<head><title>图片管理</title></head>
<body>
<form runat="server">
<p>当前位置：<asp:Literal ID="location" runat="server" /> 目录：<asp:DropDownList ID="dirs" runat="server" />
<asp:Button ID="refresh" runat="server" Text="刷新" CausesValidation="false" /></p>
<p>新目录：<asp:TextBox ID="dirName" runat="server" /> <asp:Button ID="createDiv" runat="server" Text="建立目录" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="dirName" ErrorMessage="请填写目录名" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="dirName" ValidationExpression="[^\\/:*?&quot;&lt;&gt;|]+" ErrorMessage="目录名不能含有 \ / : * ? &quot; &lt; &gt; |" /></p>
<p>排序：<a id="date" runat="server">时间</a> <a id="size" runat="server">大小</a> <a id="path" runat="server">名称</a> <a id="width" runat="server">尺寸</a></p>
<asp:Repeater ID="FolderList" runat="server">
<ItemTemplate><p><img src='<%# GetImgUrl(Container.DataItem) %>' /> <%# GetName(Container.DataItem) %> <%# GetDeleteButton(Container.DataItem) %></p></ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="DLImageList" runat="server">
<ItemTemplate><p><a id="imgSrc" runat="server" target="_blank"><img id="img" runat="server" /></a>
<asp:Literal ID="name" runat="server" /> <asp:Literal ID="width" runat="server" />×<asp:Literal ID="height" runat="server" />
<asp:Literal ID="size" runat="server" /> <asp:Literal ID="joinDate" runat="server" /> <a id="del" runat="server">删除</a></p></ItemTemplate>
</asp:Repeater>
<p><asp:Literal ID="Pager" runat="server" /><tl:Pagination ID="p" runat="server" Visible="false" /></p>
</form>
</body>
</html>
