<%@ Page Language="C#" MasterPageFile="~/Site3.Master" AutoEventWireup="true" Inherits="SysaLin.unreg" %>
<asp:Content ContentPlaceHolderID="mainContent" runat="server">
    <p><asp:Literal ID="LiteralResult" runat="server" /></p>
</asp:Content>
