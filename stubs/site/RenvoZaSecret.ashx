<%@ WebHandler Language="C#" Class="RenvoZaSecret" %>
// For the tests' own calls only: POST secret=… sets the secret the RenvoZa stand-in checks and
// signs with (App_Code/RenvoZa.cs); an empty one restores web.config's.
using System.Configuration;
using System.Web;

public class RenvoZaSecret : IHttpHandler
{
    public bool IsReusable { get { return true; } }

    public void ProcessRequest(HttpContext context)
    {
        string secret = context.Request.Form["secret"];
        RenvoZa.Secret = string.IsNullOrEmpty(secret) ? ConfigurationManager.AppSettings["RenvoZaSecret"] : secret;
    }
}
