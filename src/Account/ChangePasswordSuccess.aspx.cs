/*
 * Page code-behind with an empty load handler, so only its markup renders.
 */
using System;
using System.Web.UI;


namespace SysaLin.Account {
    public partial class ChangePasswordSuccess : Page {
        protected void Page_Load(object sender, EventArgs e) {
        }
    }
}
