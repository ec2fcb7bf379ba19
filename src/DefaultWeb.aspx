<%@ Page Language="C#" MasterPageFile="~/Site3.Master" AutoEventWireup="true" Inherits="SysaLin.DefaultWeb" %>
<asp:Content ContentPlaceHolderID="mainContent" runat="server">
</asp:Content>
