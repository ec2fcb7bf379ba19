/*
 * Answers a device check for an app with a single digit. A request lacking a or i is logged and
 * rejected with "3" and status 400. Otherwise the request is logged and looked up in dbo.wrapper:
 * by app and IMEI when there is no usable m, or by app and the number normalized by
 * NormalizeMSISDN. The number path may move the row to a new IMEI a limited number of times. The
 * answer is "1" for a match or an accepted move and "0" otherwise.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;

namespace SysaLin
{
    public class srv : System.Web.UI.Page
    {
        public const string _CONNAME = "Mj12ASPOne";
        protected void Page_Load(object sender, EventArgs e)
        {
            string msisdn = Request["m"];
            string app = Request["a"];
            string imei = Request["i"];

            // Both a and i are required; m may be absent.
            if (string.IsNullOrEmpty(app) || string.IsNullOrEmpty(imei))
            {
                if (string.IsNullOrEmpty(msisdn))
                    msisdn = "";
                if (string.IsNullOrEmpty(app))
                    app = "";
                if (string.IsNullOrEmpty(imei))
                    imei = "";
                try
                {
                    System.IO.File.AppendAllText(@"C:\inetpub\wwwroot\player.musicservice.example\logs\osatka.txt", string.Format("A1: {0}|{1}|{2}|{3}\n", DateTime.Now, msisdn, app,imei));
                }
                catch
                {
                }
                Response.Write("3");
                Response.StatusCode = 400;
                return;
            }
            if (string.IsNullOrEmpty(imei) && string.IsNullOrEmpty(msisdn))
            {
                if (string.IsNullOrEmpty(msisdn))
                    msisdn = "";
                if (string.IsNullOrEmpty(app))
                    app = "";
                if (string.IsNullOrEmpty(imei))
                    imei = "";
                try
                {
                    System.IO.File.AppendAllText(@"C:\inetpub\wwwroot\player.musicservice.example\logs\osatka.txt", string.Format("A2: {0}|{1}|{2}|{3}\n", DateTime.Now, msisdn, app, imei));
                }
                catch
                {
                }
                Response.Write("3");
                Response.StatusCode = 400;
                return;
            }
            // A number in none of the accepted formats normalizes to "", which sends the request
            // down the IMEI-only branch below.
            if (msisdn != null)
                msisdn = NormalizeMSISDN(msisdn);
            else
            {
                msisdn = "";
            }
            try
            {
                System.IO.File.AppendAllText(@"C:\inetpub\wwwroot\player.musicservice.example\logs\osatka.txt", string.Format("{0}|{1}|{2}|{3}\n", DateTime.Now, msisdn, app, imei));
            }
            catch
            {
            }
            // The connection string comes from configuration under the _CONNAME entry, and the
            // using block closes the connection on every return path below.
            using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings[_CONNAME].ConnectionString))
            {
                con.Open();
                string sql;
                if (msisdn == "")//vyhleda jen podle imei
                {
                    // Both sides are lower-cased, so app and IMEI match regardless of case, and
                    // any matching row yields "1".
                    sql = "select * from dbo.wrapper where LOWER(app)=@app and LOWER(IMEI)=@imei";
                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@app", app.ToLower());
                    cmd.Parameters.AddWithValue("@imei", imei.ToLower());
                    System.Data.SqlClient.SqlDataReader dr = cmd.ExecuteReader();
                    if (!dr.Read())
                    {
                        Response.Write("0");
                        Response.StatusCode = 200;
                        return;
                    }
                    Response.Write("1");
                    Response.StatusCode = 200;
                    return;
                }
                else
                {
                    // MSISDN is compared exactly, so stored numbers must already be in the
                    // normalized + form to match.
                    sql = "select * from dbo.wrapper where LOWER(app)=@app and MSISDN=@msisdn";
                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@app", app.ToLower());
                    cmd.Parameters.AddWithValue("@msisdn", msisdn);
                    System.Data.SqlClient.SqlDataReader dr = cmd.ExecuteReader();
                    // An unknown number is answered "0"; no row is created here.
                    if (!dr.Read())
                    {
                        Response.Write("0");
                        Response.StatusCode = 200;
                        return;
                    }
                    else
                    {
                        // Only the first matching row is examined. If its IMEI equals i, ignoring
                        // case, the answer is "1" and the row is left unchanged.
                        if (dr["imei"].ToString().ToLower() == imei.ToLower())
                        {
                            Response.Write("1");
                            Response.StatusCode = 200;
                            return;
                        }
                        // GetInt16 requires counter to be a smallint column; a NULL or a value of
                        // another type throws.
                        int r = dr.GetInt16(dr.GetOrdinal("counter"));
                        // A differing IMEI is accepted while counter is below 4: the row takes the
                        // new IMEI and counter + 1. For example, counter 3 becomes 4 and the
                        // answer is "1", after which any other new IMEI gets "0".
                        if (r < 4)
                        {
                            // The reader must be closed before the update runs, because a
                            // connection without multiple active result sets cannot execute a
                            // second command while a reader is open.
                            dr.Close();
                            sql = "update dbo.wrapper set imei=@imei, counter=@counter where LOWER(app)=@app and MSISDN=@msisdn";
                            cmd = new System.Data.SqlClient.SqlCommand(sql, con);
                            cmd.Parameters.AddWithValue("@app", app.ToLower());
                            cmd.Parameters.AddWithValue("@msisdn", msisdn);
                            // The IMEI is stored as sent, not lower-cased; the lookups above
                            // lower-case both sides, so case does not matter.
                            cmd.Parameters.AddWithValue("@imei", imei);
                            cmd.Parameters.AddWithValue("@counter", r + 1);
                            cmd.ExecuteNonQuery();
                            Response.Write("1");
                            Response.StatusCode = 200;
                            return;
                        }
                        // When counter is 4 or more, the row is left as it is and the answer is
                        // "0".
                        Response.Write("0");
                        Response.StatusCode = 200;
                    }
                }
            }
        }

        /// <summary>
        /// Trims the input and removes spaces, then accepts three forms. "+" with 12 digits is kept
        /// unchanged, 12 bare digits get "+" prepended, and 9 digits get "+420" prepended. For
        /// example, "123 456 789" becomes "+420123456789". Anything else, including dashes or other
        /// separators, returns "".
        /// </summary>
        public string NormalizeMSISDN(string cislo)
        {
            string t = cislo.Trim();
            t = t.Replace(" ", "");
            Regex r = new Regex(@"^\+\d{12}$");
            Match m = r.Match(t);
            if (!m.Success)
            {
                r = new Regex(@"^\d{12}$");
                m = r.Match(t);
                if (m.Success)
                {
                    t = "+" + t;
                }
                else
                {
                    r = new Regex(@"^\d{9}$");
                    m = r.Match(t);
                    if (m.Success)
                    {
                        t = "+420" + t;
                    }
                    else
                        return "";
                }
            }
            return t;
        }

    }
}
