/*
 * Master page code-behind that exposes the head and main content placeholders and the form;
 * Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace SysaLin
{
    public partial class Site2 : System.Web.UI.MasterPage
    {
        protected ContentPlaceHolder head;
        protected HtmlForm form2;
        protected ContentPlaceHolder mainContent;

		protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
