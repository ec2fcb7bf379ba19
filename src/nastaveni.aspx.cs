/*
 * Account settings page that checks the session user against the registration web service. It then
 * shows either the login form or the account details with a password-change form. CheckCredentials
 * requires the service's name for the session class ID to match the session name. GetUserInfo
 * turns the service's account XML into display values, and ChangePassword maps the service's
 * return code to a message. Credential mismatches, account XML and successful password changes are
 * appended to log files, and write errors are ignored.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Xml;
using System.IO;

namespace SysaLin
{
    public partial class nastaveni : System.Web.UI.Page
    {
        /// <summary>
        /// The names are compared case-insensitively through ToLower on both sides, and a null or
        /// empty name from the service counts as a mismatch.
        /// </summary>
        public bool CheckCredentials(string UserName, string UserClassID)
        {
            string userName = "";
            SysaLin.cz.velnetraWEB.ws.VelnetraRegistrationWEB ws = new SysaLin.cz.velnetraWEB.ws.VelnetraRegistrationWEB();

            userName = ws.GetUserNameFromClassID(UserClassID);

            if (string.IsNullOrEmpty(userName) || userName.ToLower() != UserName.ToLower())
            {
                try
                {
                    // Logging errors are swallowed, so a failed write never changes the false
                    // result.
                    File.AppendAllText(@"C:\inetpub\wwwroot\player.site.example\logs\nastaveni_err.txt",
                        string.Format("\n{0}|CREDENTIALS|{1}|{2}\n", DateTime.Now.ToString("yyyyMMdd HH:mm:ss"), UserName, UserClassID));
                }
                catch
                {
                }

                return false;
            }
            else
                return true;
        }

        public void CheckLogin(string name, string heslo, out bool isLogOn)
        {
            Classes.Functions fce = new Classes.Functions();
            fce.LoginUser(name, heslo, out isLogOn);
        }

        /// <summary>
        /// Every out value gets a default first, so each one is set even when the method returns
        /// false.
        /// </summary>
        public bool GetUserInfo(string UserName, out string channel, out int accountType, out bool hasFreePeriod, out DateTime revertAccountAfter)
        {
            channel = "";
            hasFreePeriod = false;
            accountType = 0;
            revertAccountAfter = DateTime.MinValue;

            SysaLin.cz.velnetraWEB.ws.VelnetraRegistrationWEB ws = new SysaLin.cz.velnetraWEB.ws.VelnetraRegistrationWEB();
            string xml = ws.GetAccountInfo(UserName);

            try
            {
                File.AppendAllText(@"C:\inetpub\wwwroot\player.site.example\logs\Psswd_accountInfo.txt",
                    string.Format("{0}|{1}|{2}\n\n", DateTime.Now, UserName, xml));
            }
            catch
            {
            }

            XmlDocument doc = new XmlDocument();
            // With a null XmlResolver, the loaded XML cannot pull in external entities or DTDs.
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xml);
            }
            catch (XmlException)
            {
                return false;
            }
            XmlNodeList rows = doc.SelectNodes("/AccountInfo/row");

            if (rows == null)
                return false;
            // Exactly one row is required; zero rows or several rows both count as failure.
            if (rows.Count != 1)
                return false;

            try
            {
                channel = rows[0].Attributes["Channel"].Value.ToLower();
                // A non-numeric AccountType leaves accountType at 0, because TryParse writes 0
                // when it fails.
                Int32.TryParse(rows[0].Attributes["AccountType"].Value, out accountType);
                string revAccAfter;
                if (rows[0].Attributes["RevertAccountAfter"] == null)
                    revAccAfter = "";
                else
                    revAccAfter = rows[0].Attributes["RevertAccountAfter"].Value;
                if (revAccAfter != "")
                    revertAccountAfter = Convert.ToDateTime(rows[0].Attributes["RevertAccountAfter"].Value.Substring(0, 10));
                if (rows[0].Attributes["HasFreePeriod"].Value == "1")
                    hasFreePeriod = true;
            }
            catch
            {
                // The method ends here when Channel or HasFreePeriod is missing or the date does
                // not convert; outputs assigned before the failure keep their values.
                return false;
            }

            return true;
        }

        public string ChangePassword(string UserName, string hesloold, string heslo)
        {
            SysaLin.cz.velnetraWEB.ws.VelnetraRegistrationWEB ws = new SysaLin.cz.velnetraWEB.ws.VelnetraRegistrationWEB();
            int retCode = ws.ChangePassword(UserName, hesloold, heslo);
            // Code 1 means success; any other code selects its message from
            // ChangePasswordErrorCodes by index, so code 4 gives the wrong-combination text.
            if (retCode != 1)
                return ChangePasswordErrorCodes[retCode];

            try
            {
                File.AppendAllText(@"C:\inetpub\wwwroot\player.site.example\logs\Psswd_success.txt",
                    string.Format("{0}|{1}\n", DateTime.Now.ToString("yyyyMMdd HH:mm:ss"), UserName));
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// The array is indexed by the service's return code. 1 is the success text, 4 a wrong name
        /// and password combination, 5 an empty password, and 6 a password longer than 100
        /// characters; 0, 2 and 3 are a generic problem.
        /// </summary>
        private string[] ChangePasswordErrorCodes = 
        {
            "Neidentifikovaný problém",
            "Povedlo se",
			"Neidentifikovaný problém",
			"Neidentifikovaný problém",
			"Nesprávná kombinace jména a hesla",
			"Heslo nesmí být prázdné",
			"Heslo nesmí být delší než 100 znaků",
        };

        protected void Page_Load(object sender, EventArgs e)
        {
            string userName = (string)Session["UserName"];
            // Short-circuit evaluation keeps CheckCredentials from running with a null name, and
            // the service check runs on every load, postbacks included.
            bool signedIn = userName != null && CheckCredentials(userName, (string)Session["UserClassID"]);
            loginForm.Visible = !signedIn;
            accountForm.Visible = signedIn;

            string channel;
            int accountType;
            bool hasFreePeriod;
            DateTime revertAccountAfter;
            // If GetUserInfo fails, the account form is still visible but its literals stay
            // unfilled.
            if (signedIn && GetUserInfo(userName, out channel, out accountType, out hasFreePeriod, out revertAccountAfter))
            {
                LiteralUserName.Text = HttpUtility.HtmlEncode(userName);
                LiteralChannel.Text = HttpUtility.HtmlEncode(channel);
                LiteralAccountType.Text = accountType.ToString();
                LiteralFreePeriod.Text = hasFreePeriod ? "ano" : "ne";
                // DateTime.MinValue marks that there is no revert date, and it is shown as an
                // empty string.
                LiteralRevertAccountAfter.Text = revertAccountAfter == DateTime.MinValue ? "" : revertAccountAfter.ToString("d. M. yyyy");
            }
        }

        protected void LoginButton_Click(object sender, EventArgs e)
        {
            bool isLogOn;
            // After a successful login the redirect reloads the page, so Page_Load runs again and
            // rechecks the session.
            CheckLogin(jmeno.Value, heslo.Value, out isLogOn);
            if (isLogOn)
                Response.Redirect("./nastaveni.aspx?from=login");
        }

        protected void ChangePasswordButton_Click(object sender, EventArgs e)
        {
            string err = ChangePassword((string)Session["UserName"], hesloold.Value, heslonove.Value);
            // An empty result is shown as the success text at index 1; otherwise the returned
            // error message is shown.
            LiteralChangePassword.Text = err == "" ? ChangePasswordErrorCodes[1] : err;
        }
    }
}
