/*
 * Password-change page; its work is left to the ChangeUserPassword control from markup, and
 * Page_Load is empty.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SysaLin.Account
{
    public partial class ChangePassword : Page
    {
        protected System.Web.UI.WebControls.ChangePassword ChangeUserPassword;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
