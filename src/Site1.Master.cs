using System;
using System.Web;
using System.Web.UI;
using SysaLin.Classes;

namespace SysaLin
{
    public partial class Site1 : System.Web.UI.MasterPage
    {
        protected void Page_PreRender(object sender, EventArgs e)
        {
            // Values are stored trimmed and lower-cased, and only when present, so an earlier
            // session value survives requests without that parameter.
            if (!String.IsNullOrEmpty(HttpContext.Current.Request["src"]))
            {
                HttpContext.Current.Session["Src"] = HttpContext.Current.Request["src"].Trim().ToLower();
            }
            if (!String.IsNullOrEmpty(HttpContext.Current.Request["src2"]))
            {
                HttpContext.Current.Session["Src2"] = HttpContext.Current.Request["src2"].Trim().ToLower();
            }
            if (!String.IsNullOrEmpty(HttpContext.Current.Request["action"]))
            {
                HttpContext.Current.Session["Action"] = HttpContext.Current.Request["action"].Trim().ToLower();
            }

            // PreRender runs after postback event handlers, so a session UserName set during this
            // request is already seen here.
            if (HttpContext.Current.Session["UserName"] != null)
            {
                LogOnMJ.Visible = true;
                loginMJ.Visible = false;
                LiteralLogOnMJ.Text = HttpUtility.HtmlEncode(HttpContext.Current.Session["UserName"].ToString());
            }
            else
            {
                string appId = "<facebook-app-id>";
                string signon = "http://www.portal.example/fcblanding.aspx";
                string scopes = "publish_stream,publish_actions,email,user_hometown";

                // The state value ends with the current tick count, so each rendered link carries
                // a different state.
                string url = "https://www.facebook.com/dialog/oauth?client_id=" + appId + "&redirect_uri=" +signon + "&scope=" +scopes + "&display=popup&state=velnetra" + DateTime.Now.Ticks;
                
                FCBLink.Text = "<a class=\"btn-fb\" href=\"javascript:void(0);\" onclick=\"PopupCenter('" + url + "', 'Login',400,400);\">Přihlášení pomocí účtu <strong>Facebook</strong></a>";

                LogOnMJ.Visible = false;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            copyrightYear.Text = System.DateTime.Now.Year.ToString();
        }

        public void SubmitButton_Click(object sender, EventArgs e)
        {
            Boolean bLogin = false;
            if (!String.IsNullOrEmpty(LoginName.Value))
            {
                string username = LoginName.Value;
                if (!String.IsNullOrEmpty(LoginPass.Value))
                {
                    string password = LoginPass.Value;
                    Functions functions = new Functions();
                    // bLogin comes back true only when Functions accepts the pair, and both
                    // outcomes end in a redirect. An empty name or password does nothing, and the
                    // page renders again.
                    functions.LoginUser(username, password, out bLogin);

                    if (bLogin)
                    {
                        loginMJ.Visible = false;
                        LogOnMJ.Visible = true;
                        LiteralLogOnMJ.Text = HttpUtility.HtmlEncode(username);

                        Response.Redirect("http://www.portal.example/nastaveni.aspx?from=login");
                    } 
                    else
                    {
                        Response.Redirect("http://www.portal.example/nastaveni.aspx?from=errlogin");
                    }
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
        }
    }
}
