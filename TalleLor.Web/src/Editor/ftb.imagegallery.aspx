<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Editor.ftb_imagegallery" %>
<html>
<head><title>插入图片</title></head>
<body>
<form runat="server" enctype="multipart/form-data">
<asp:Panel ID="iframePanel" runat="server">
<iframe src="ftb.imagegallery.aspx?frame=1&amp;<%= Server.HtmlEncode(Request.QueryString.ToString()) %>" width="100%" height="500"></iframe>
</asp:Panel>
<asp:Panel ID="MainPage" runat="server" Visible="false">
<asp:Panel ID="location" runat="server" />
<asp:Label ID="gallerymessage" runat="server" />
<asp:Panel ID="GalleryPanel" runat="server" />
<p><asp:Literal ID="Footer" runat="server" /></p>
<asp:Panel ID="UploadPanel" runat="server">
<p>上传图片：<input type="file" id="UploadFile" runat="server" /> <asp:Button ID="UploadImage" runat="server" Text="上传" CausesValidation="false" />
<asp:Button ID="DeleteImage" runat="server" Text="删除" CausesValidation="false" /></p>
<p>新目录：<asp:TextBox ID="dirName" runat="server" /> <asp:Button ID="createName" runat="server" Text="建立目录" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="dirName" ValidationExpression="[^\\/:*?&quot;&lt;&gt;|]+" ErrorMessage="目录名不能含有 \ / : * ? &quot; &lt; &gt; |" /></p>
</asp:Panel>
<p><asp:Literal ID="ResultsMessage" runat="server" /></p>
<input type="hidden" id="FileToDelete" runat="server" />
<input type="hidden" id="RootImagesFolder" runat="server" />
<input type="hidden" id="CurrentImagesFolder" runat="server" />
<input type="hidden" id="isFile" runat="server" />
</asp:Panel>
</form>
</body>
</html>
