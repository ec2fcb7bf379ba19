/*
 * Holds two page classes. upsl_naplno does nothing on load. unreg passes the jmeno request value
 * to the registration web service's SetCanAdvertise with false and shows one of two messages.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SysaLin.cz.velnetraWEB.ws;

namespace SysaLin
{
    public class upsl_naplno : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }

    public class unreg : System.Web.UI.Page
    {
        protected Literal LiteralResult;

        protected void Page_Load(object sender, EventArgs e)
        {
            LiteralResult.Text = unsetAdvertisement(Request["jmeno"]) ? "Odhlášení proběhlo" : "Odhlášení se nezdařilo";
        }

        public bool unsetAdvertisement(string jmeno)
        {
            VelnetraRegistrationWEB ws = new VelnetraRegistrationWEB();
            int res = ws.SetCanAdvertise(jmeno, false);
            // Only a service result of exactly 1 counts as success, and an exception from the call
            // is not caught here.
            return res == 1;
        }
    }

}
