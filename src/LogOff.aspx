<%@ Page Language="C#" AutoEventWireup="true" Inherits="SysaLin.LogOff" %>
<html>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
