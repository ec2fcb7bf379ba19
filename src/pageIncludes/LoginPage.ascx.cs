/*
 * User control with an empty Page_Load; everything it shows comes from its markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SysaLin.pageIncludes
{
    public partial class LoginPage : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
