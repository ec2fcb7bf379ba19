/*
 * Payment page. When both u and heslo were posted, its button handler writes a small form that the
 * browser submits on load, passing v, u and heslo on to another page by POST.
 */
using System;
using System.Web;

namespace SysaLin
{
    public partial class CCPlatba : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public void ButtonZaplatit_Click(object sender, EventArgs e)
        {
            bool defp = false;
            // If either field is empty, nothing is written; v is never checked.
            if (string.IsNullOrEmpty(Request.Form["u"])) defp = true;
            if (string.IsNullOrEmpty(Request.Form["heslo"])) defp = true;

            if (!defp)
            {
                // Response.Write during event handling puts this markup ahead of the page's own
                // rendered output.
                HttpContext.Current.Response.Write("<body onload=document.forms[0].submit();>");
                HttpContext.Current.Response.Write("<form name=\"Form\" method=post action=\"http://www.portal.example/CCPStart.aspx\">");
                // Values are attribute-encoded so quotes in them cannot end the value attribute
                // early.
                HttpContext.Current.Response.Write(String.Format("<input type=hidden name=\"v\" value=\"{0}\">", HttpUtility.HtmlAttributeEncode(Request.Form["v"])));
                HttpContext.Current.Response.Write(String.Format("<input type=hidden name=\"u\" value=\"{0}\">", HttpUtility.HtmlAttributeEncode(Request.Form["u"])));
                HttpContext.Current.Response.Write(String.Format("<input type=hidden name=\"heslo\" value=\"{0}\">", HttpUtility.HtmlAttributeEncode(Request.Form["heslo"])));
                HttpContext.Current.Response.Write("</form>");
                HttpContext.Current.Response.Write("</body>");

            }
        }
    }
}
