<%@ Page Language="C#" %>
<script runat="server">
    // Stand-in for backend.portal.example/LandingData.aspx (App_Code/BackEnd.cs).
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Write(string.Join("|", BackEnd.ShortLandingData(Request["link"])));
        Response.End();
    }
</script>
