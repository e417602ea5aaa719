<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminVertisementEdit" %>
<%@ Register TagPrefix="tl" Namespace="TalleLor.Controls" Assembly="TalleLor.Controls" %>
<html>
<head><title>广告</title></head>
<body>
<form id="Form1" runat="server">
<p>广告方式：<asp:DropDownList ID="adMode" runat="server">
<asp:ListItem Value="0" Text="漂浮广告" />
<asp:ListItem Value="1" Text="弹出窗口广告" />
<asp:ListItem Value="2" Text="对联广告" />
<asp:ListItem Value="3" Text="固定位置广告" />
<asp:ListItem Value="4" Text="自定义广告" />
</asp:DropDownList></p>
<p>广告类型：<asp:RadioButton ID="adType0" runat="server" GroupName="adType" Text="图片" Checked="true" />
<asp:RadioButton ID="adType1" runat="server" GroupName="adType" Text="HTML" /></p>
<p>显示位置：<asp:DropDownList ID="showLocation" runat="server">
<asp:ListItem Value="0" Text="左上" />
<asp:ListItem Value="1" Text="右上" />
<asp:ListItem Value="2" Text="左下" />
<asp:ListItem Value="3" Text="右下" />
<asp:ListItem Value="4" Text="居中" />
</asp:DropDownList></p>
<p>开始时间：<asp:TextBox ID="startTime" runat="server" /> 结束时间：<asp:TextBox ID="endTime" runat="server" /></p>
<p>名称：<asp:TextBox ID="name" runat="server" /></p>
<p>图片地址：<asp:TextBox ID="imgUrl" runat="server" /></p>
<p>链接地址：<asp:TextBox ID="linkUrl" runat="server" /></p>
<p>标题：<asp:TextBox ID="title" runat="server" /></p>
<p>左：<asp:TextBox ID="left" runat="server" /> 上：<asp:TextBox ID="top" runat="server" />
宽：<asp:TextBox ID="width" runat="server" /> 高：<asp:TextBox ID="height" runat="server" /></p>
<p><asp:RadioButton ID="show" runat="server" GroupName="show" Text="显示" Checked="true" />
<asp:RadioButton ID="show1" runat="server" GroupName="show" Text="不显示" /></p>
<p>关键字：<asp:TextBox ID="keyFlag" runat="server" /></p>
<p>HTML内容：<tl:HtmlEditor ID="content" runat="server" Location=".." /></p>
<p><asp:Button ID="submit" runat="server" Text="修改" /></p>
</form>
</body>
</html>
