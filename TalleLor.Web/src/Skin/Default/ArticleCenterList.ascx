<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.ArticleCenterList" %>
<%@ Register TagPrefix="uc1" TagName="ArticleNavigation" Src="ArticleNavigation.ascx" %>
<uc1:ArticleNavigation id="ArticleNavigation" runat="server" />
<asp:Repeater id="ArticleDataList" runat="server"><ItemTemplate><div><asp:HyperLink id="ArticleTitle" runat="server" /> <asp:Literal id="JoinDate" runat="server" /></div></ItemTemplate></asp:Repeater>
<asp:Literal id="NoDataList" runat="server" />
<asp:Panel id="PageInfo" runat="server" />
