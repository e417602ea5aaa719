<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.MainHeader" %>
<%@ Register TagPrefix="uc1" TagName="QQList" Src="QQList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Search" Src="Search.ascx" %>
<%@ Register TagPrefix="uc1" TagName="IndexLogin" Src="IndexLogin.ascx" %>
<div>
<img id="Logo" runat="server" alt="" />
<a href="<asp:Literal id="GoodsCenterUrl" runat="server" />">商品中心</a>
<asp:HyperLink id="SaleLink" runat="server">特价商品</asp:HyperLink>
<asp:HyperLink id="RecommendLink" runat="server">推荐商品</asp:HyperLink>
<uc1:Search id="Search" runat="server" />
<uc1:IndexLogin id="IndexLogin" runat="server" />
<uc1:QQList id="QQList" runat="server" />
</div>
