/*
 * Records a click on a link. It needs both the link and uid request values, inserts them into Ads
 * with the database server's current time, and then redirects the browser to link.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace SysaLin
{
	public class AdCounter : System.Web.UI.Page
	{
		public const string _CONNAME = "Mj12ASPOne";
		public const string ConString = "Server=localhost;Database=velnetra;User ID=dbuser;Password=<password>;Trusted_Connection=False;";

		protected void Page_Load(object sender, EventArgs e)
		{
			string link = Request["link"];
			string uid = Request["uid"];
			// If either value is missing, the request ends with status 400 and no row is written.
			if (string.IsNullOrEmpty(link) || string.IsNullOrEmpty(uid))
			{
				 Response.StatusCode = 400;
				 return;
			}
			using (SqlConnection con = new SqlConnection(ConString))
			{
				con.Open();
				string sql = "insert into Ads (UserClassId, Datum, Link) VALUES (@uid, GETDATE(), @link)";
				SqlCommand cmd = new SqlCommand(sql, con);
				cmd.Parameters.AddWithValue("@uid", uid);
				cmd.Parameters.AddWithValue("@link", link);
				cmd.ExecuteNonQuery();
			}
			Response.Redirect(link);
		}
	}
}
