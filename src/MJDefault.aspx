<%@ Page Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" Inherits="SysaLin.MJDefault" %>
<asp:Content ContentPlaceHolderID="mainContent" runat="server">
    <div id="homePage" runat="server">
        <asp:TextBox ID="SearchQuery" runat="server" />
        <asp:HiddenField ID="SearchCount" runat="server" />
        <asp:HiddenField ID="SearchStart" runat="server" />
        <asp:ImageButton ID="SearchButton" runat="server" AlternateText="Hledat" OnClick="ImageButton1_Click" />
        <asp:Label ID="LabelNews" runat="server" />
    </div>
</asp:Content>
