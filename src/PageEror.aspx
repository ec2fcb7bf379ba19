<%@ Page Language="C#" MasterPageFile="~/Site3.Master" AutoEventWireup="true" Inherits="SysaLin.PageError" %>
<asp:Content ContentPlaceHolderID="mainContent" runat="server">
    <h1><asp:Literal ID="ErrTitle" runat="server" /></h1>
    <p><asp:Literal ID="ErrText" runat="server" /></p>
</asp:Content>
