<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="SysaLin.Account.Login" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Login ID="LoginUser" runat="server" />
    <asp:HyperLink ID="RegisterHyperLink" runat="server" EnableViewState="false">Registrace</asp:HyperLink>
</asp:Content>
