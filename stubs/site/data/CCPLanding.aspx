<%@ Page Language="C#" %>
<script runat="server">
    // Stand-in for data.portal.example/CCPLanding.aspx (App_Code/BackEnd.cs).
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Write(BackEnd.Reply(Request["uq"], Request["r"]));
        Response.End();
    }
</script>
