<%@ Page Language="C#" MasterPageFile="~/Site3.Master" AutoEventWireup="true" Inherits="SysaLin.CPPStatus" %>
<asp:Content ContentPlaceHolderID="mainContent" runat="server">
    <p><asp:Literal ID="LiteralJmeno" runat="server" /></p>
    <p><asp:Literal ID="LiteralErr" runat="server" /></p>
</asp:Content>
