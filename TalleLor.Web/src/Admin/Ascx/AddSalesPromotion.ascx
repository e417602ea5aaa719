<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.AddSalesPromotion" %>
<p>名称：<asp:TextBox ID="SPName" runat="server" />
<asp:RequiredFieldValidator ID="rfvIden" runat="server" ControlToValidate="SPName" ErrorMessage="请填写名称" /></p>
<p>类型：<asp:DropDownList ID="SPType" runat="server">
<asp:ListItem Value="1">赠送商品</asp:ListItem>
<asp:ListItem Value="2">赠送礼券</asp:ListItem>
<asp:ListItem Value="3">打折优惠</asp:ListItem>
</asp:DropDownList></p>
<p>开始时间：<input id="StartTime" type="text" runat="server" /></p>
<p>结束时间：<input id="EndTime" type="text" runat="server" /></p>
<p><asp:CheckBox ID="isAllGoods" runat="server" Text="应用于整站" /></p>
<p><asp:RadioButton ID="YesEnabled" runat="server" GroupName="Enabled" Text="启用" />
<asp:RadioButton ID="NoEnabled" runat="server" GroupName="Enabled" Text="关闭" /></p>
<p>说明：<asp:TextBox ID="Explain" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="Submit" runat="server" Text="添加" /></p>
