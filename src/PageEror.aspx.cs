/*
 * Error page that shows a title and message taken from posted form fields. err replaces the
 * default message, and errType "registrace" changes the title. Any other or missing errType keeps
 * the default title.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SysaLin
{
    public partial class PageError : System.Web.UI.Page
    {
        protected Literal ErrTitle;
        protected Literal ErrText;

        protected void Page_Load(object sender, EventArgs e)
        {

            string err = "Pri spracovavani doslo k chybe"; 
            string title = "Chyba";

            // Only posted form fields are read; err is HTML-encoded because the literal renders
            // its text as markup.
            if (!string.IsNullOrEmpty( Request.Form["err"])) err = HttpUtility.HtmlEncode(Request.Form["err"]);
            if (!string.IsNullOrEmpty(Request.Form["errType"]))
            {
                string errType = Request.Form["errType"];
                switch (errType)
                {
                    case "registrace":
                        ErrTitle.Text="Registrace";
                        ErrText.Text=err;
                        break;
                    default:
                        ErrTitle.Text=title;
                        ErrText.Text=err;    
                    break;
                }
            }
            else
            {
                ErrTitle.Text=title;
                ErrText.Text=err;
            }    
        }
    }
}
