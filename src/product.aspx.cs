/*
 * Page code-behind whose Page_Load and Objednat_Naplno_Click handlers are both empty, so a click
 * only posts back.
 */
using System;
using System.Web;
using System.Web.UI;

namespace SysaLin
{
    public partial class product : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Objednat_Naplno_Click(object sender, EventArgs e)
        {


        }
    }
}
