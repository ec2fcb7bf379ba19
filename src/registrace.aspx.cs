/*
 * Registration page. On load it takes objednat from a posted field or the t value, adjusts the
 * button text, order link and visibility according to whether the session shows a used trial, and
 * builds a Facebook login link. On submit, the form values are collected; when all required inputs
 * exist and the two passwords match, ReturnError writes a self-submitting form that posts them to
 * DefaultWeb.aspx and records the objednat value in session. When the check fails nothing is
 * written, and the page simply renders again.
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
    public partial class registrace : System.Web.UI.Page
    {
        /// <summary>
        /// This is also the success path, with err empty in that case. Session Version becomes
        /// objednat when it is "naplno" or "start", and "razdva" for any other value.
        /// </summary>
        protected void ReturnError(string err, string jmeno, string heslo, string pohlaviStr, string email, string token, string psc, string objednat)
        {
            HttpContext.Current.Response.Write("<body onload=document.forms[0].submit();>");
            HttpContext.Current.Response.Write("<form name=\"Form\" method=post action=\"http://www.portal.example/DefaultWeb.aspx\">");

            HttpContext.Current.Response.Write(string.Format("<input type=hidden name=\"jmeno\" value=\"{0}\">", HttpUtility.HtmlEncode(jmeno)));
            HttpContext.Current.Response.Write(string.Format("<input type=hidden name=\"heslo\" value=\"{0}\">", HttpUtility.HtmlEncode(heslo)));
            HttpContext.Current.Response.Write(string.Format("<input type=hidden name=\"pohlavi\" value=\"{0}\">", HttpUtility.HtmlEncode(pohlaviStr)));
            HttpContext.Current.Response.Write(string.Format("<input type=hidden name=\"validate\" value=\"{0}\">", HttpUtility.HtmlEncode(email)));
            HttpContext.Current.Response.Write(string.Format("<input type=hidden name=\"sms\" value=\"{0}\">", HttpUtility.HtmlEncode(token)));
            HttpContext.Current.Response.Write(string.Format("<input type=hidden name=\"psc\" value=\"{0}\">", HttpUtility.HtmlEncode(psc)));
            HttpContext.Current.Response.Write(string.Format("<input type=hidden name=\"objednat\" value=\"{0}\">", HttpUtility.HtmlEncode(objednat)));
            HttpContext.Current.Response.Write(string.Format("<input type=hidden name=\"err\" value=\"{0}\">", HttpUtility.HtmlEncode(err)));

            if (objednat == "naplno" || objednat == "start")
            {
                HttpContext.Current.Session["Version"] = objednat;
            }
            else
            {
                HttpContext.Current.Session["Version"] = "razdva";
            }

            HttpContext.Current.Response.Write("</form>");
            HttpContext.Current.Response.Write("</body>");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only a session HadTrial whose text is exactly "1" counts as a used trial; an absent
            // value or any other value keeps the free-month offer.
            Boolean trialNotUsed = true;
            if (HttpContext.Current.Session["HadTrial"] != null && HttpContext.Current.Session["HadTrial"].ToString() == "1")
            {
                trialNotUsed = false;
            }
            // A posted objednat is applied first and the t value after it, so t wins when both are
            // present.
            if (!string.IsNullOrEmpty(Request.Form["objednat"]))
            {
                objednat.Value = Request.Form["objednat"];
                if (objednat.Value == "naplno")
                {
                    if (trialNotUsed)
                    {
                        registrovat.Text = "Registrovat a získat měsíc ZDARMA";
                        registrovat.CssClass = "btn-big";
                    }                    
                }
            }
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["t"]))
            {
                objednat.Value = HttpContext.Current.Request["t"];
                if (objednat.Value == "naplno")
                {
                    if (trialNotUsed)
                    {
                        registrovat.Text = "Registrovat a získat měsíc ZDARMA";
                        registrovat.CssClass = "btn-big";
                    }
                }
            }

            if (trialNotUsed)
            {
                textzdarma.Text = " na měsíc <strong>ZDARMA</strong>";
            }
            // The order link always points to t=naplno; only its style shows whether naplno is
            // already selected.
            if (objednat.Value == "naplno")
            {
                naplnohref.InnerHtml = "<a href=\"./registrace.aspx?t=naplno\" class=\"btn-grey\">Objednat</a>";
            }
            else
            {
                naplnohref.InnerHtml = "<a href=\"./registrace.aspx?t=naplno\" class=\"btn-blue\">Objednat</a>";
            }
        
            // The client click returns the result of kontrola(), so a false result stops the
            // postback in the browser.
            registrovat.Attributes.Add("onclick", "javascript:return kontrola();");

            // Selecting start hides the showNaplno block.
            if (objednat.Value == "start")
            {
                showNaplno.Visible = false;
            }

            // Facebook

            string appId = "<facebook-app-id>";
            string signon = "http://www.portal.example/fcblanding.aspx";
            string scopes = "publish_stream,publish_actions,email,user_hometown";

            // Built the same way as the master page link, with a tick-based state value.
            string url = "https://www.facebook.com/dialog/oauth?client_id=" + appId + "&redirect_uri=" + signon + "&scope=" + scopes + "&display=popup&state=velnetra" + DateTime.Now.Ticks;

		    FCBLinkRegistrace.Text = "<a class=\"btn-fb\" href=\"javascript:void(0);\" onclick=\"PopupCenter('" + url + "', 'Login',400,400);\"><strong>Facebook</strong></a>";
        }

        public void SubmitRegistrace_Click(object sender, EventArgs e)
        {
            Boolean bInvalid = false;
            string jm = "";
            string pohlavi = "";
            string heslo1 = "";
            string heslo2 = "";
            string token = "";
            string email = "";
            string psc1 = "";
            string objednat1 = "";
            string err = "";

            // A missing sex defaults to male, a missing psc to empty and a missing objednat to
            // razdva, while any other missing input marks the form invalid.
            if (jmeno != null)
            {
                jm = jmeno.Value;
            }
            else
            {
                bInvalid = true;
            }

            if (heslo != null)
            {
                heslo1 = heslo.Value;
            }
            else
            {
                bInvalid = true;
            }

            if (hesloznova != null)
            {
                heslo2 = hesloznova.Value;
            }
            else
            {
                bInvalid = true;
            }

            // Mismatched passwords invalidate the form, but two empty passwords match and pass.
            if (heslo2 != heslo1)
            {
                bInvalid = true;
            }

            if (validate != null)
            {
                email = validate.Value;
            }
            else
            {
                bInvalid = true;
            }

            if (sex != null)
            {
                pohlavi = sex.Value;
            }
            else
            {
                pohlavi = "male";
            }

            if (sms != null)
            {
                token = sms.Value;
            }
            else
            {
                bInvalid = true;
            }

            if (psc != null)
            {
                psc1 = psc.Value;
            }
            else
            {
                psc1 = "";
            }

            if (objednat != null)
            {
                objednat1 = objednat.Value;
            }
            else
            {
                objednat1 = "razdva";
            }


            // err stays empty here, so a valid form is posted with an empty error, and an invalid
            // one writes nothing.
            if (!bInvalid)
            {
                ReturnError(err, jm, heslo1, pohlavi, email, token, psc1, objednat1);
            }
        }
    }
}
