<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.AdminVertisementEdit" %>
<%@ Register TagPrefix="tl" Namespace="TalleLor.Controls" Assembly="TalleLor.Controls" %>
<form runat="server">
<p>类型：<asp:DropDownList ID="adType" runat="server" /></p>
<p>名称：<asp:TextBox ID="name" runat="server" /></p>
<p>图片地址：<asp:TextBox ID="imgUrl" runat="server" /></p>
<p>链接地址：<asp:TextBox ID="linkUrl" runat="server" /></p>
<p>标题：<asp:TextBox ID="title" runat="server" /></p>
<p><asp:RadioButton ID="show" runat="server" GroupName="show" Text="显示" /> <asp:RadioButton ID="show1" runat="server" GroupName="show" Text="不显示" /></p>
<p><tl:HtmlEditor ID="HtmlEditor1" runat="server" Location=".." /></p>
<p><asp:Button ID="submit" runat="server" Text="保存" /></p>
</form>
