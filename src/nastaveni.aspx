<%@ Page Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" Inherits="SysaLin.nastaveni" %>
<asp:Content ContentPlaceHolderID="mainContent" runat="server">
    <div id="loginForm" runat="server">
        Jméno <input type="text" id="jmeno" runat="server" />
        Heslo <input type="password" id="heslo" runat="server" />
        <asp:Button ID="LoginButton" runat="server" Text="Přihlásit" OnClick="LoginButton_Click" />
    </div>
    <div id="accountForm" runat="server">
        <p>Uživatel: <asp:Literal ID="LiteralUserName" runat="server" /></p>
        <p>Kanál: <asp:Literal ID="LiteralChannel" runat="server" /></p>
        <p>Typ účtu: <asp:Literal ID="LiteralAccountType" runat="server" /></p>
        <p>Zkušební období: <asp:Literal ID="LiteralFreePeriod" runat="server" /></p>
        <p>Platnost do: <asp:Literal ID="LiteralRevertAccountAfter" runat="server" /></p>
        Staré heslo <input type="password" id="hesloold" runat="server" />
        Nové heslo <input type="password" id="heslonove" runat="server" />
        <asp:Button ID="ChangePasswordButton" runat="server" Text="Změnit heslo" OnClick="ChangePasswordButton_Click" />
        <p><asp:Literal ID="LiteralChangePassword" runat="server" /></p>
    </div>
</asp:Content>
