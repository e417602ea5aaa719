<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.UploadFile" %>
<form runat="server" enctype="multipart/form-data">
<p>目录：<asp:DropDownList ID="dirs" runat="server" /> 文件：<input type="file" id="files" runat="server" />
<asp:Button ID="Button1" runat="server" Text="上传" /></p>
</form>
