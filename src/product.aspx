<%@ Page Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" Inherits="SysaLin.product" %>
<asp:Content ContentPlaceHolderID="mainContent" runat="server">
    <asp:Button ID="ObjednatNaplno" runat="server" Text="Objednat" OnClick="Objednat_Naplno_Click" />
</asp:Content>
