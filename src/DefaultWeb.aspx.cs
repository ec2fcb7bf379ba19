/*
 * Code-behind with an empty Page_Load, so the page needs no server-side setup.
 */
using System;
using System.Web;
using System.Web.UI;

namespace SysaLin
{
    public partial class DefaultWeb : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
