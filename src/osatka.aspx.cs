/*
 * Registers a phone number for an app in dbo.wrapper. MSISDN and app are both required and the
 * number must normalize; otherwise the response is status 400 with no body. App names are compared
 * and stored lowercased, and a pair is inserted only when no row matches it. With test=1 the
 * existing pair is deleted first, so a fresh row is always inserted. Success answers "1" with
 * status 200.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;
using System.Text.RegularExpressions;
namespace SysaLin
{
    public partial class osatka : System.Web.UI.Page
    {

        /// <summary>
        /// Name of the configuration connection string used for every query here.
        /// </summary>
        public const string _CONNAME = "Mj12ASPOne";
            protected void Page_Load(object sender, EventArgs e)
        {
            string MSISDN = Request["MSISDN"];
            string app = Request["app"];
            string truncate = Request["test"];
            
            if (String.IsNullOrEmpty(MSISDN) || string.IsNullOrEmpty(app))
            {
                Response.StatusCode = 400;
                return;
            }

            // Normalization returns an empty string for any format it does not accept, which ends
            // in status 400.
            MSISDN = NormalizeMSISDN(MSISDN);
            if (String.IsNullOrEmpty(MSISDN))
            {
                Response.StatusCode = 400;
                return;
            }
            using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings[_CONNAME].ConnectionString))
            {
                con.Open();
                // Deleting before the lookup ensures the lookup finds nothing, so test=1 always
                // ends in a new row.
                if (!string.IsNullOrEmpty(truncate)&&truncate=="1")
                {
                    string query = "delete from dbo.wrapper where LOWER(app)=@app and MSISDN=@msisdn";
                    SqlCommand cmdt = new SqlCommand(query, con);
                    cmdt.Parameters.AddWithValue("@app", app.ToLower());
                    cmdt.Parameters.AddWithValue("@msisdn", MSISDN);
                    cmdt.ExecuteNonQuery(); 
                }
                string insquery = "select * from dbo.wrapper where LOWER(app)=@app and MSISDN=@msisdn";
                SqlCommand cmd = new SqlCommand(insquery, con);
                cmd.Parameters.AddWithValue("@app", app.ToLower());
                cmd.Parameters.AddWithValue("@msisdn", MSISDN);
                SqlDataReader rdr = cmd.ExecuteReader();
                if (!rdr.Read())
                {
                    // The reader is closed before another command runs on the same connection, as
                    // a connection allows only one open reader unless multiple active result sets
                    // are enabled.
                    rdr.Close();
                    insquery = "insert into dbo.wrapper (app, MSISDN) values (@app, @msisdn)";
                    cmd = new SqlCommand(insquery, con);
                    cmd.Parameters.AddWithValue("@app", app.ToLower());
                    cmd.Parameters.AddWithValue("@msisdn", MSISDN);
                    cmd.ExecuteNonQuery();
                }
            }
            Response.Write("1");
            Response.StatusCode = 200;
        }

        /// <summary>
        /// Accepts three forms after trimming and removing spaces: "+" and 12 digits, kept as is;
        /// 12 digits, which get a leading "+"; and 9 digits, which get "+420". Anything else, such
        /// as a number with dashes or brackets, returns an empty string. Example: " 123 456 789 "
        /// becomes "123456789" and then "+420123456789".
        /// </summary>
        public string NormalizeMSISDN(string cislo)
        {
            string normcis = cislo.Trim();
            normcis = normcis.Replace(" ", "");
            Regex rg = new Regex(@"^\+\d{12}$");
            Match mt = rg.Match(normcis);
            
            if (!mt.Success)
            {
                rg=new Regex(@"^\d{12}$");
                mt = rg.Match(normcis);
                if (mt.Success)
                {
                    normcis = "+" + normcis;
                }
                else
                {
                    rg = new Regex(@"^\d{9}$");
                    mt = rg.Match(normcis);
                    if (mt.Success)
                    {
                        normcis = "+420" + normcis;
                    }
                    else
                    {
                        return ("");
                    }
                }

            }
            
            return normcis;
        }        
    }
}
