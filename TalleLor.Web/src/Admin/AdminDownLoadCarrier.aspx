<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminDownLoadCarrier" %>
<asp:DataGrid ID="dataGrid" runat="server" />
