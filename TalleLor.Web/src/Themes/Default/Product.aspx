<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Product" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/CategoryList.ascx" TagName="CategoryList" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Recently.ascx" TagName="Recently" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="tl" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:CategoryList ID="CategoryList1" runat="server" />
<% if (productsinfo != null) { %>
<div><%= navigation %></div>
<h1><%= Server.HtmlEncode(productsinfo.Name) %></h1>
<div>编号: <%= Server.HtmlEncode(productsinfo.Number) %></div>
<div>市场价: <%= TalleLor.Config.ThemeConfig.GetMoneySign(productsinfo.MarketPrice) %> 售价: <%= TalleLor.Config.ThemeConfig.GetMoneySign(productsinfo.SalePrice) %></div>
<div><%= Server.HtmlEncode(productsinfo.ShortIntroduce) %></div>
<div><a href="/ShopCart.aspx?pid=<%= productsinfo.ProductId %>&amp;num=1">加入购物车</a></div>
<div><%= productsinfo.Introduce %></div>
<% } %>
<h3>最近浏览</h3>
<uc:Recently ID="Recently1" runat="server" />
<h3><a name="C">评论</a></h3>
<tl:PageDataList ID="DCommentList" runat="server" OnItemDataBound="DCommentList_ItemDataBound">
<ItemTemplate><asp:Literal ID="Email" runat="server" Text="{0} {1}" /><br /><asp:Literal ID="Content" runat="server" /><br /><asp:Literal ID="Reply" runat="server" Text="回复: {0}" /></ItemTemplate>
</tl:PageDataList>
<div>邮箱 <asp:TextBox ID="Email" runat="server" /><asp:RequiredFieldValidator ID="REmail" runat="server" ControlToValidate="Email" ErrorMessage="请输入邮箱" Display="Dynamic" /><asp:RegularExpressionValidator ID="RgEmail" runat="server" ControlToValidate="Email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮箱格式不对" Display="Dynamic" /></div>
<div>验证码 <asp:TextBox ID="Code" runat="server" /><img src="/ValiDateCode.aspx" alt="验证码" /><asp:RequiredFieldValidator ID="RCode" runat="server" ControlToValidate="Code" ErrorMessage="请输入验证码" Display="Dynamic" /></div>
<div>内容 <asp:TextBox ID="Content" runat="server" TextMode="MultiLine" /><asp:RequiredFieldValidator ID="RContent" runat="server" ControlToValidate="Content" ErrorMessage="请输入内容" Display="Dynamic" /></div>
<asp:Button ID="AddComment" runat="server" Text="发表评论" OnClick="AddComment_Click" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
