<%@ Page Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" Inherits="SysaLin.platby" %>
<asp:Content ContentPlaceHolderID="mainContent" runat="server">
    <div id="Start" runat="server"></div>
</asp:Content>
