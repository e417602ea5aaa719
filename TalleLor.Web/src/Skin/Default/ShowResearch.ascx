<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.ShowResearch" %>
<div>
<asp:PlaceHolder id="PlaceHolder1" runat="server">
<asp:Label id="LblResearchTitle" runat="server" />
<asp:RadioButtonList id="RadioButtonList" runat="server" />
<asp:CheckBoxList id="CheckBoxList" runat="server" />
<asp:Button id="SubmitButton" runat="server" Text="投票" />
</asp:PlaceHolder>
<asp:PlaceHolder id="PlaceHolder2" runat="server">
<asp:Literal id="ResearchContent" runat="server" />
<asp:DataGrid id="ResearchList" runat="server" AutoGenerateColumns="false" ShowHeader="false">
<Columns><asp:TemplateColumn><ItemTemplate><asp:Literal id="ItemText" runat="server" /> <asp:Literal id="Count" runat="server" /> <asp:Literal id="Percent" runat="server" /></ItemTemplate></asp:TemplateColumn></Columns>
</asp:DataGrid>
<asp:Literal id="ResearchThanks" runat="server" />
</asp:PlaceHolder>
</div>
