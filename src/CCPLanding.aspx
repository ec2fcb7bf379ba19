<%@ Page Language="C#" MasterPageFile="~/Site3.Master" AutoEventWireup="true" Inherits="SysaLin.CCPLanding" %>
<asp:Content ContentPlaceHolderID="mainContent" runat="server">
    <p><asp:Literal ID="LiteralReply" runat="server" /></p>
</asp:Content>
