<%@ Page Language="C#" AutoEventWireup="true" Inherits="SysaLin.MJLandingPage" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><asp:Literal ID="LiteralTitle" runat="server" /></title>
    <asp:Label ID="LabelHead" runat="server" />
</head>
<body>
    <asp:Label ID="LabelContent" runat="server" />
    <h1><asp:Label ID="LabelNadpis" runat="server" /></h1>
    <asp:Label ID="LabelArtist" runat="server" />
    <asp:Label ID="LabelRunText" runat="server" />
</body>
</html>
