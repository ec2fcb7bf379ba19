<%@ Page Language="C#" MasterPageFile="~/Site3.Master" AutoEventWireup="true" Inherits="SysaLin.registrace" %>
<asp:Content ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function kontrola() {
            return document.getElementById('<%= heslo.ClientID %>').value == document.getElementById('<%= hesloznova.ClientID %>').value;
        }
    </script>
</asp:Content>
<asp:Content ContentPlaceHolderID="mainContent" runat="server">
    <asp:Literal ID="FCBLinkRegistrace" runat="server" />
    Jméno <input type="text" id="jmeno" runat="server" />
    Heslo <input type="password" id="heslo" runat="server" />
    Heslo znovu <input type="password" id="hesloznova" runat="server" />
    E-mail <input type="text" id="validate" runat="server" />
    SMS <input type="text" id="sms" runat="server" />
    <input type="hidden" id="objednat" runat="server" />
    <input type="hidden" id="sex" runat="server" />
    <input type="hidden" id="psc" runat="server" />
    <asp:Button ID="registrovat" runat="server" Text="Registrovat" OnClick="SubmitRegistrace_Click" />
    <p>Start<asp:Literal ID="textzdarma" runat="server" /></p>
    <div id="showNaplno" runat="server">
        <p>Naplno</p>
        <div id="naplnohref" runat="server"></div>
    </div>
</asp:Content>
