<%@ Page Language="C#" MasterPageFile="~/Site3.Master" AutoEventWireup="true" Inherits="SysaLin.LandingPage" %>
<asp:Content ContentPlaceHolderID="head" runat="server">
    <asp:Literal ID="LiteralHead" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="mainContent" runat="server">
    <div id="contentLanding" runat="server">
        <h1><asp:Label ID="LabelNadpis" runat="server" /></h1>
        <asp:Literal ID="LiteralArtist" runat="server" />
        <asp:Literal ID="LiteralRunText" runat="server" />
        <div id="skContentLanging" runat="server">
            <asp:Literal ID="LiteralArtistSk" runat="server" />
        </div>
    </div>
    <div id="contentAction" runat="server"></div>
</asp:Content>
