<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.MainFooter" %>
<%@ Register TagPrefix="uc1" TagName="ShowTemplateList" Src="ShowTemplateList.ascx" %>
<div>
<div><a href="LeaveWord.aspx">客户留言</a> <a href="SiteMap.aspx">网站地图</a> <a href="CalveLiaHelpCenter.aspx">帮助中心</a></div>
<uc1:ShowTemplateList id="ShowTemplateList" runat="server" SkinLength="10" />
<asp:Repeater id="HelpList" runat="server"><ItemTemplate><a id="HelpItem" runat="server"></a> </ItemTemplate></asp:Repeater>
<div><asp:Literal id="CopyRight" runat="server" /></div>
<div><asp:Literal id="PowerBy" runat="server" /></div>
</div>
