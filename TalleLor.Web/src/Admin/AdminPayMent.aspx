<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminPayMent" %>
<html>
<head><title>支付方式</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="ListData" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="PayMentName" HeaderText="名称" />
<asp:BoundColumn DataField="PayMentDetail" HeaderText="说明" />
<asp:EditCommandColumn EditText="修改" UpdateText="保存" CancelText="取消" />
<asp:ButtonColumn CommandName="IsDefault" DataTextField="IsDefault" HeaderText="默认" CausesValidation="false" />
<asp:ButtonColumn CommandName="IsDisabled" DataTextField="IsDisabled" HeaderText="停用" CausesValidation="false" />
<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:LinkButton runat="server" CommandName="Up" Text="上移" CausesValidation="false" /> <asp:LinkButton runat="server" CommandName="Down" Text="下移" CausesValidation="false" /></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn CommandName="Del" Text="删除" CausesValidation="false" />
</Columns>
</asp:DataGrid>
<p>名称：<asp:TextBox ID="PayMentName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="PayMentName" ErrorMessage="请填写名称" /></p>
<p>说明：<asp:TextBox ID="PayMentDetail" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="PayMentDetail" ErrorMessage="请填写说明" /></p>
<p><asp:Button ID="SavePayMent" runat="server" Text="添加" /></p>
</form>
</body>
</html>
