/*
 * Status page that receives the form posted by CCPStart's ReturnError and shows its jmeno and err
 * fields, HTML-encoded so that posted markup appears only as text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace SysaLin
{
    public partial class CPPStatus : System.Web.UI.Page
    {
        protected Literal LiteralJmeno;
        protected Literal LiteralErr;

        protected void Page_Load(object sender, EventArgs e)
        {
            LiteralJmeno.Text = HttpUtility.HtmlEncode(Request.Form["jmeno"]);
            LiteralErr.Text = HttpUtility.HtmlEncode(Request.Form["err"]);
        }
    }
}
