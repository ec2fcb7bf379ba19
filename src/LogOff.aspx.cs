/*
 * Signs a user out by removing the UserName, UserClassID and LastValidity session keys that
 * Functions.LoginUser sets, each only if present. It then redirects to MJDefault.aspx. The rest of
 * the session, such as the stored User object, is kept.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

namespace SysaLin
{
    public class LogOff : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (HttpContext.Current.Session["UserName"] != null)
            {
                HttpContext.Current.Session.Remove("UserName");
            }
            if (HttpContext.Current.Session["UserClassID"] != null)
            {
                HttpContext.Current.Session.Remove("UserClassID");
            }
            if (HttpContext.Current.Session["LastValidity"] != null)
            {
                HttpContext.Current.Session.Remove("LastValidity");
            }
            Response.Redirect("./MJDefault.aspx");
        }
    }
}
