using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SysaLin.Classes;

namespace SysaLin
{
    public partial class Site3 : System.Web.UI.MasterPage
    {
        protected void Page_PreRender(object sender, EventArgs e)
        {
            // Request[...] looks in the query string, form, cookies and server variables; a
            // missing or empty value leaves any earlier session value unchanged.
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["src"]))
                HttpContext.Current.Session["Src"] = HttpContext.Current.Request["src"].Trim().ToLower();

            if (!string.IsNullOrEmpty(HttpContext.Current.Request["src2"]))
                HttpContext.Current.Session["Src2"] = HttpContext.Current.Request["src2"].Trim().ToLower();

            if (!string.IsNullOrEmpty(HttpContext.Current.Request["action"]))
                HttpContext.Current.Session["Action"] = HttpContext.Current.Request["action"].Trim().ToLower();
            
            if (HttpContext.Current.Session["UserName"] != null)
            {
                // LastValidity is written only once per session, holding the ticks of the first
                // signed-in render.
                if (HttpContext.Current.Session["LastValidity"] == null)
                {
                    HttpContext.Current.Session["LastValidity"] = DateTime.Now.Ticks;
                }
                LogOnMJ.Visible = true;
                loginMJ.Visible = false;
                LiteralLogOnMJ.Text = HttpContext.Current.Session["UserName"].ToString();
            }
            else
            {
                string appId = "YOUR_FACEBOOK_APP_ID"; //prod
                string redirectUri = "http://www.site.example/fcblanding.aspx";
                string scope = "publish_stream,publish_actions,email,user_hometown";
                // The state parameter ends with the current ticks, so each render produces a
                // different value.
                string fcbLink = @"https://www.facebook.com/dialog/oauth?client_id="+
                    appId+"&redirect_uri=" + redirectUri + "&scope="+scope+"&display=popup&state=velnetra" + DateTime.Now.Ticks;
                FCBLink.Text = "<a class=\"btn-fb\" href=\"#\" onclick=\"window.open('" + fcbLink +
                    "','_blank','menubar=no,top=100,right=300px,width=400,height=150'); return false\">Přihlášení pomocí účtu <strong>Facebook</strong></a>";

                LogOnMJ.Visible = false;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            copyrightYear.Text = DateTime.Now.Year.ToString();
        }
    }
}
