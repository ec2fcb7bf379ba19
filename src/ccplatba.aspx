<%@ Page Language="C#" MasterPageFile="~/Site3.Master" AutoEventWireup="true" Inherits="SysaLin.CCPlatba" %>
<asp:Content ContentPlaceHolderID="mainContent" runat="server">
    Jméno <input type="text" name="u" />
    Heslo <input type="password" name="heslo" />
    <select name="v">
        <option value="naplno">Naplno</option>
        <option value="start">Start</option>
    </select>
    <asp:Button ID="ButtonZaplatit" runat="server" Text="Zaplatit" OnClick="ButtonZaplatit_Click" />
</asp:Content>
