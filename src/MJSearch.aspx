<%@ Page Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" Inherits="SysaLin.MJSearch" %>
<asp:Content ContentPlaceHolderID="mainContent" runat="server">
    <asp:Panel ID="Panel1" runat="server" DefaultButton="SearchButton">
        <asp:TextBox ID="SearchQuery1" runat="server" />
        <asp:ImageButton ID="SearchButton" runat="server" AlternateText="Hledat" OnClick="ImageButton1_Click" />
    </asp:Panel>
    <asp:Literal ID="SearchLabel" runat="server" />
</asp:Content>
