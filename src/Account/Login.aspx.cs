/*
 * Login page code-behind that passes the caller's ReturnUrl on to the registration link.
 */
using System;
using System.Web;
using System.Web.UI;

namespace SysaLin.Account
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The ReturnUrl is URL-encoded so its own ? and & characters stay inside the single
            // ReturnUrl parameter of Register.aspx.
            RegisterHyperLink.NavigateUrl = "Register.aspx?ReturnUrl=" + HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]);
        }
    }
}
