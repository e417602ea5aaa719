<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.SortList" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SortListLeft" Src="SortListLeft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ArticleList" Src="ArticleList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SortListRight" Src="SortListRight.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<uc1:SortListLeft id="SortListLeft" runat="server" />
<uc1:ArticleList id="ArticleList1" runat="server" />
<uc1:SortListRight id="SortListRight" runat="server" HaveDropDownList="false" />
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
