<%@ Page Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" Inherits="SysaLin.VelneTraCZWeb" %>
<%@ Register TagPrefix="uc" TagName="LoginPage" Src="~/pageIncludes/LoginPage.ascx" %>
<asp:Content ContentPlaceHolderID="mainContent" runat="server">
    <uc:LoginPage runat="server" />
</asp:Content>
