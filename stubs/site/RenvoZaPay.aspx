<%@ Page Language="C#" %>
<script runat="server">
    // Stand-in for the RenvoZa payment gateway's payment page (App_Code/RenvoZa.cs): shows the
    // payment and takes none; its link returns the payer to the merchant's result page as not paid.
    protected string[] payment;

    protected void Page_Load(object sender, EventArgs e)
    {
        lock (RenvoZa.Payments)
            RenvoZa.Payments.TryGetValue(Request["id"] ?? "", out payment);
        if (payment == null)
            Response.StatusCode = 404;
    }
</script>
<html>
<body>
<% if (payment != null) { %>
    <p>RenvoZa: <%: payment[3] %>, <%: payment[1] %> <%: payment[2] %></p>
    <p><a href="<%: payment[4] + "?uq=" + payment[0] + "&r=" + RenvoZa.NotPaid %>">Zpět</a></p>
<% } %>
</body>
</html>
