/*
 * Sends one email per POST. Page_Load takes subject, mailTo, plainText and a base64-encoded UTF-8
 * htmlText from the form. SendMail sends them through an SMTP server on the local machine and
 * writes "1 - send" or "0 - mail not send" into Literal1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Net.Mail;
using System.Text;

namespace SysaLin
{
    public class MJMailing : System.Web.UI.Page
    {
        protected Literal Literal1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Any other method renders the page without sending and leaves Literal1 as the markup
            // sets it.
            if (Request.HttpMethod != "POST")
                return;
            string htmlText = Request.Form["htmlText"];
            if (!string.IsNullOrEmpty(htmlText))
                htmlText = Encoding.UTF8.GetString(Convert.FromBase64String(htmlText));
            SendMail(Request.Form["subject"], Request.Form["mailTo"], Request.Form["plainText"], htmlText);
        }

        public void SendMail(string subject, string mailTo, string pText, string hText)
        {
            SmtpClient sc = new SmtpClient("127.0.0.1");
            MailMessage m = new MailMessage();
            m.Subject = subject;
            m.From = new System.Net.Mail.MailAddress("info@musicservice.example");
            AlternateView avPlain = AlternateView.CreateAlternateViewFromString(pText, Encoding.UTF8, System.Net.Mime.MediaTypeNames.Text.Plain);
            m.AlternateViews.Add(avPlain);
            // The plain view is always added first. The HTML view follows only when both bodies
            // are non-empty, and mail clients prefer the last alternative they can show.
            if ((!string.IsNullOrEmpty(hText))&&(!string.IsNullOrEmpty(pText)))
            {
                AlternateView avHtml = AlternateView.CreateAlternateViewFromString(hText, Encoding.UTF8, System.Net.Mime.MediaTypeNames.Text.Html);
                m.AlternateViews.Add(avHtml);
            }
            try
            {
                m.To.Clear();
                // An empty or malformed mailTo throws inside the try, so it is reported as failure
                // rather than breaking the page.
                m.To.Add(mailTo);
                sc.Send(m);
                Literal1.Text = "1 - send";
            }
            catch (Exception)
            {
                Literal1.Text = "0 - mail not send";
            }
            finally
            {
                m.Dispose();
                sc.Dispose();
            }
        }
    }
}
