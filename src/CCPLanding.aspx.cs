/*
 * Page that fetches a reply text from a remote data service for the uq and r request values and
 * shows it in LiteralReply. It also holds a static helper that computes a SHA-1 hex digest of a
 * string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Text;

namespace SysaLin
{
    public partial class CCPLanding : System.Web.UI.Page
    {

        /// <summary>
        /// Hashes the ASCII bytes of input and returns the 20-byte digest as 40 lowercase hex
        /// characters: BitConverter yields "0A-1B-…", which becomes "0a1b…". Characters outside
        /// ASCII are encoded as '?' before hashing, so they all hash alike.
        /// </summary>
        public static string ComputeSha1Hash(string input)
        {

            // Create a new instance of the SHA1CryptoServiceProvider class. 
            SHA1 sha1Hash = new SHA1CryptoServiceProvider();

            // Convert the input string to a byte array and compute the hash. 
            byte[] data = sha1Hash.ComputeHash(Encoding.ASCII.GetBytes(input));

            string returnValue = BitConverter.ToString(data).Replace("-","").ToLowerInvariant();

            return returnValue;
        } 

        public string GetReply(string uq, string r)
        {
            string url = string.Format("http://data.portal.example/CCPLanding.aspx?uq={0}&r={1}", uq, r);

            System.Net.WebRequest wrGetURL = System.Net.WebRequest.Create(url);
            using (System.Net.WebResponse objResponse = wrGetURL.GetResponse())
            using (System.IO.StreamReader objReader = new System.IO.StreamReader(objResponse.GetResponseStream()))
                return objReader.ReadToEnd();
        }

        protected Literal LiteralReply;

        protected void Page_Load(object sender, EventArgs e)
        {
            // HTML-encoding makes the remote answer show as plain text, so any markup in it is not
            // rendered.
            LiteralReply.Text = HttpUtility.HtmlEncode(GetReply(Request["uq"], Request["r"]));
        }
    }
}
