<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.ControlEdit" %>
<html>
<head><title>控件说明</title></head>
<body>
<form runat="server">
<p>控件名：<asp:TextBox ID="name" runat="server" /></p>
<p>调用：<asp:TextBox ID="pageCommand" runat="server" /></p>
<p>说明：<asp:TextBox ID="explan" runat="server" TextMode="MultiLine" /></p>
<p>引用：<asp:TextBox ID="reference" runat="server" TextMode="MultiLine" /></p>
<p>实例：<asp:TextBox ID="instance" runat="server" TextMode="MultiLine" /></p>
<p>备注：<asp:TextBox ID="backup" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="save" runat="server" Text="保存" OnClick="save_Click" /></p>
</form>
</body>
</html>
