<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.SearchList" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="RecentView" Src="RecentView.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SearchListRight" Src="SearchListRight.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<uc1:RecentView id="RecentView1" runat="server" />
<uc1:SearchListRight id="SearchListRight" runat="server" HaveDropDownList="false" GoodsListStyles="goodsList.ascx|goodsList.ascx|goodsList.ascx" ShowModes="AGood.ascx|AGood.ascx|AGood.ascx" />
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
