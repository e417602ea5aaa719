<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.ActiveCDKey" %>
<script type="text/javascript">
function checkKey(box, id) { document.getElementById(id).disabled = box.value.length == 0; }
function dis(button) { button.disabled = true; }
</script>
<p>域名 <asp:TextBox ID="domain" runat="server" /></p>
<p>CD-Key <asp:TextBox ID="cdKey" runat="server" /></p>
<p><asp:Button ID="save" runat="server" Text="激活" /></p>
<p><asp:Literal ID="result" runat="server" /></p>
