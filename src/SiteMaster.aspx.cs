/*
 * Master page code-behind that exposes two content placeholders, a login view and two header links
 * from markup; Page_Load is empty.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace SysaLin
{
    public partial class SiteMaster : MasterPage
    {
        protected ContentPlaceHolder HeadContent;
        protected LoginView HeadLoginView;
        protected HtmlAnchor HeadHomeLink;
        protected HtmlAnchor HeadAboutLink;
        protected ContentPlaceHolder MainContent;

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
