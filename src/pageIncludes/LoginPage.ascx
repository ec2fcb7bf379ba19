<%@ Control Language="C#" AutoEventWireup="true" Inherits="SysaLin.pageIncludes.LoginPage" %>
<a href="./nastaveni.aspx">Přihlásit</a>
