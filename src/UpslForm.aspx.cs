/*
 * Code-behind for a page whose load handler does nothing; it only exposes the Start element to the
 * markup.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SysaLin.cz.renvoza.payments;
using SysaLin.cz.velnetraWEB.ws;

namespace SysaLin
{
	public class platby : System.Web.UI.Page
	{
		protected HtmlGenericControl Start;

		protected void Page_Load(object sender, System.EventArgs e)
		{

		}
	}
}
