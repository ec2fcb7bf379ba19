<%@ Page Language="C#" %>
<script runat="server">
    // Stand-in for backend.portal.example/CCPStart.aspx (App_Code/BackEnd.cs).
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Write(BackEnd.StartOrder(Request["u"], Request["v"]));
        Response.End();
    }
</script>
