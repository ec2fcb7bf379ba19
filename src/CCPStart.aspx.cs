/*
 * Starts a paid subscription from a posted form. It checks the user name, then either accepts a
 * matching shared secret or verifies the name and heslo through the registration web service, asks
 * a backend page for a merchant ID, and opens a payment through the payment service client. Every
 * failure goes out through ReturnError, which writes a self-submitting form that posts the error
 * and the original fields to a status page. Both the payment request and its reply are signed with
 * a SHA-1 hash over pipe-joined fields plus a shared string, and the reply is trusted only when
 * the signatures match. Progress is appended to text logs, and write errors there are ignored.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using System.Text;
using SysaLin.cz.renvoza.payments;

namespace SysaLin
{
    public partial class CCPStart : System.Web.UI.Page
    {
        /// <summary>
        /// Returns the lowercase hex SHA-1 of the input's ASCII bytes, always 40 characters.
        /// Non-ASCII characters become '?' before hashing, so both sides must sign the same ASCII
        /// text for the hashes to agree.
        /// </summary>
        private static string ComputeSha1Hash(string input)
        {
            // Compute hash from the bytes of text.
            SHA1 sha1 = new SHA1CryptoServiceProvider();

            byte[] bytes = Encoding.ASCII.GetBytes(input);
            byte[] hash = sha1.ComputeHash(bytes);

            // Get hex string.
            string hex = BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();

            return hex;
        }

        /// <summary>
        /// Does not end the response, so each caller stops its own work after calling it. The
        /// body's onload submits the form at once, and the fields are HTML-encoded so that quotes
        /// in them cannot break the value attributes.
        /// </summary>
        protected void ReturnError(string err, string jmeno, string heslo, string v)
        {            
            HttpContext.Current.Response.Write("<body onload=document.forms[0].submit();>");
            HttpContext.Current.Response.Write("<form name=\"Form\" method=post action=\"http://www.portal.example/CPPStatus.aspx\">");

            HttpContext.Current.Response.Write(string.Format("<input type=hidden name=\"jmeno\" value=\"{0}\">", HttpUtility.HtmlEncode(jmeno)));
            HttpContext.Current.Response.Write(string.Format("<input type=hidden name=\"heslo\" value=\"{0}\">", HttpUtility.HtmlEncode(heslo)));
            HttpContext.Current.Response.Write(string.Format("<input type=hidden name=\"v\" value=\"{0}\">", HttpUtility.HtmlEncode(v)));
            HttpContext.Current.Response.Write(string.Format("<input type=hidden name=\"err\" value=\"{0}\">", HttpUtility.HtmlEncode(err)));

            HttpContext.Current.Response.Write("</form>");
            HttpContext.Current.Response.Write("</body>");            
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            string jmeno = Request.Form["u"];
            string v = Request.Form["v"];
            string heslo = Request.Form["heslo"];
            string secret = Request.Form["secret"];

            // A missing secret or heslo becomes an empty string, so the comparisons below never
            // meet null.
            if (String.IsNullOrEmpty(secret))
                secret = "";
            if (String.IsNullOrEmpty(heslo))
                heslo = "";

            try
            {
                // Logs every request before validation, one pipe-separated line each; a failing
                // write is ignored so that logging never stops the flow.
                System.IO.File.AppendAllText("C:\\inetpub\\wwwroot\\player.portal.example\\logs\\CCPStart_entry.txt", string.Format("{0}|{1}|{2}\n", DateTime.Now, jmeno, v));
            }
            catch
            {
            }

            // An empty user name is refused before any service call is made.
            if (string.IsNullOrEmpty(jmeno))
            {
                ReturnError("Jméno nesmí být prázdné", jmeno, heslo, v);
                return; 
            }

            // Only the shared secret of the setting CCPStartSecret stands in for the password.
            if (secret == "" || secret != System.Configuration.ConfigurationManager.AppSettings["CCPStartSecret"])
            {
                if (String.IsNullOrEmpty(heslo))
                {
                    ReturnError("Heslo nesmí být prázdné", jmeno, heslo, v);
                    return;  
                }

                cz.velnetraWEB.ws.VelnetraRegistrationWEB registrationws = new cz.velnetraWEB.ws.VelnetraRegistrationWEB();

                // Only a return value of 1 counts as a valid name and password; any other value is
                // reported as a wrong login.
                int iRes = registrationws.CheckUserNameAndPassword(jmeno, heslo);
                if (iRes != 1)
                {
                    ReturnError("Nesprávné jméno nebo heslo", jmeno, heslo, v);
                    return;  
                }
            }

            // Asks the backend for the user's payment data and reads the whole reply as text. The
            // reply is split on '|': a first field of "1" means success with the merchant ID in
            // the second field; otherwise the second field holds an error text.
            string URLPref = string.Format("http://backend.portal.example/CCPStart.aspx?u={0}&v={1}", HttpUtility.UrlEncode(jmeno), HttpUtility.UrlEncode(v));
            System.Net.WebRequest req = System.Net.WebRequest.Create(URLPref);
            string result;
            using (System.Net.WebResponse resp = req.GetResponse())
            using (System.IO.StreamReader sr = new System.IO.StreamReader(resp.GetResponseStream()))
                result = sr.ReadToEnd();

            try
            {
                System.IO.File.AppendAllText("C:\\inetpub\\wwwroot\\player.portal.example\\logs\\CCPStart_init.txt", string.Format("{0}|{1}|{2}|{3}\n", DateTime.Now, jmeno, v, result));
            }
            catch
            {
            }

            // For example, the reply "1|12345" gives res[0] "1" and merchant ID 12345, while
            // "0|text" sends "text" back as the error.
            string[] res = result.Split('|');
            if (res[0] == "1")
            {
                RenvoZaService renvoza = new RenvoZaService();

                int m1 = 4037; // int | status ID
                long m2 = 0;
                // An unparsable merchant ID leaves m2 at 0, and the payment is still started with
                // that value.
                long.TryParse(res[1], out m2); // long | merchant ID
                string m4 = "TATRA"; // string | bank code
                string m5 = "149.00"; // string | accepted amount (SHOULD be > "")
                string m6 = "CZK"; // string | currency ISO (SHOULD be > "")
                string m7 = "VelneTra predplatne NAPLNO"; // string | purpose of payment
                string m8 = "http://player.portal.example/download/CCPLanding.aspx"; // string | URL of the result-page
                string m9 = "WEB"; // string | WEB or MOBILE
                string m10 = "SAME"; // string | value is one of these: "BEST", "SAME", "FASTEST"
                string m11 = "";

                // Only v equal to "start" switches to the lower amount and purpose; any other
                // value, including empty, keeps the defaults above.
                if (v == "start")
                {
                    m5 = "75.00"; // string | accepted amount (SHOULD be > "")
                    m7 = "VelneTra predplatne START"; // string | purpose of payment
                }

                // The signed text must list the fields in this exact order, which differs from the
                // call's argument order because m10 comes before m9 here. For example, it begins
                // "4037|12345||TATRA|149.00|CZK|…", with an empty field for m11.
                string s1 = m1 + "|" + m2 + "|" + m11 + "|" + m4 + "|" + m5 + "|" + m6 + "|" + m7 + "|" + m8 + "|" + m10 + "|" + m9 + "|" + "<payment-secret>";
                s1 = ComputeSha1Hash(s1);

                // Arguments follow the service's parameter order, and s1 travels as the request
                // signature.
                RenvoZaServiceStartPaymentResult mr1 = renvoza.StartPaymentWithIdent(m1, m2, m11, m4, m5, m6, m7, m8, m9, m10, s1);

                // musime si overit, zda vysledek opravdu pochazi z platebni brany;
                string s2 = "" + mr1.RESULTCODE + "|" + mr1.SUBRESULTCODE + "|" + mr1.URL + "|" + "<payment-secret>";
                // The reply signature is recomputed from the result code, sub-result code and URL
                // using the same shared string; any difference rejects the reply.
                s2 = ComputeSha1Hash(s2);

                if (s2 != mr1.SIGNATURE)
                {
                    // signatury se neshoduji, chyba - nemuzeme prijmout platbu
                    ReturnError("Neplatná odpověď platebního systému", jmeno, heslo, v);
                    try
                    {
                        System.IO.File.AppendAllText("C:\\inetpub\\wwwroot\\player.portal.example\\logs\\CCPStart_sigerr.txt", string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}\n", DateTime.Now, jmeno, v, mr1.RESULTCODE, mr1.SUBRESULTCODE, mr1.URL, mr1.SIGNATURE));
                    }
                    catch
                    {

                    }
                }
                else if (mr1.RESULTCODE == 1)
                {
                    // redirect to a payment site
                    try
                    {
                        System.IO.File.AppendAllText("C:\\inetpub\\wwwroot\\player.portal.example\\logs\\CCPStart_redir.txt", string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}\n", DateTime.Now, jmeno, v, mr1.RESULTCODE, mr1.SUBRESULTCODE, mr1.URL, mr1.SIGNATURE));
                    }
                    catch
                    {

                    }

                    // The redirect to the gateway URL ends the response, so only a signed reply
                    // with result code 1 leaves this page for payment.
                    Response.Redirect(mr1.URL);
                }
                else
                {
                    // Any other signed result code reports its sub-result code inside the error
                    // text.
                    ReturnError("Chyba platebního systému č. " + mr1.SUBRESULTCODE, jmeno, heslo, v);

                    try
                    {
                        System.IO.File.AppendAllText("C:\\inetpub\\wwwroot\\player.portal.example\\logs\\CCPStart_err.txt", string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}\n", DateTime.Now, jmeno, v, mr1.RESULTCODE, mr1.SUBRESULTCODE, mr1.URL, mr1.SIGNATURE));
                    }
                    catch
                    {

                    }
                }
            }
            else
            {
                // A failed backend reply shows its second field as the error, or the whole reply
                // when it has no '|' in it.
                ReturnError(res.Length > 1 ? res[1] : result, jmeno, heslo, v);
            }
        }
    }
}
