<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.LeaveWord" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<asp:Panel id="LeaveWordContent" runat="server">
<asp:Repeater id="LeaveWordList" runat="server"><ItemTemplate><div><asp:Literal id="LeaveName" runat="server" /> <asp:Literal id="LeaveDate" runat="server" /><div><asp:Literal id="LeaveContent" runat="server" /></div><div><asp:Literal id="ReplyName" runat="server" /> <asp:Literal id="ReplyContent" runat="server" /></div></div></ItemTemplate></asp:Repeater>
<asp:Literal id="PageSize" runat="server" Text="10" Visible="false" /><asp:Literal id="PageNumber" runat="server" Text="5" Visible="false" />
<asp:Panel id="Paging" runat="server" />
</asp:Panel>
<asp:Panel id="InexistenceLeaveWord" runat="server" Visible="false"><asp:Literal id="NoLeaveWord" runat="server" /></asp:Panel>
<div>姓名 <asp:TextBox id="Name" runat="server" /> <asp:RequiredFieldValidator id="RName" runat="server" ControlToValidate="Name" ErrorMessage="请输入您的姓名！" /></div>
<div>E-MAIL地址 <asp:TextBox id="Email" runat="server" /> <asp:RequiredFieldValidator id="REmail" runat="server" ControlToValidate="Email" ErrorMessage="请输入您的E-MAIL地址！" /> <asp:RegularExpressionValidator id="ReEmail" runat="server" ControlToValidate="Email" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="E-MAIL地址格式不正确！" /></div>
<div>留言内容 <asp:TextBox id="Content" runat="server" TextMode="MultiLine" /> <asp:RequiredFieldValidator id="RContent" runat="server" ControlToValidate="Content" ErrorMessage="请输入留言内容！" /></div>
<asp:Button id="Submit" runat="server" Text="提交" />
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
