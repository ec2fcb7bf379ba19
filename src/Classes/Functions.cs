/*
 * Wraps the registration web service for sign-in and track search. LoginUser checks name and heslo
 * through CheckUserNameAndPassword, then calls GetUserInfo and records UserName, UserClassID and a
 * LastValidity tick count in the session. LogOff clears those same keys, and Search reads UserName
 * to choose which links to render. Search asks the service for one page of results as XML and
 * builds an HTML table with a pager. If anything along the way throws, it returns a fixed failure
 * block instead.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System;
using System.Linq;
using System.Web;
using System.Text;
using SysaLin.cz.velnetraWEB.ws;

namespace SysaLin.Classes
{
    public class Functions
    {
        /// <summary>
        /// When the credential check fails, isLogOn stays false and the session is untouched. On
        /// success the session keys are always set, because the bool from GetUserInfo is ignored. A
        /// failed lookup therefore still logs the user in, with UserClassID left as an empty
        /// string.
        /// </summary>
        public void LoginUser(string name, string heslo, out bool isLogOn)
        {
            isLogOn = false;
            string userClassID = "";
            string channel = "";

            bool hasFreePeriod = false;
            int accountType = 0;
            DateTime revertAccountAfter = DateTime.MinValue;

            if (CheckUserNameAndPassword(name, heslo))
            {
                // channel, accountType, hasFreePeriod and revertAccountAfter are fetched, but only
                // userClassID is kept.
                GetUserInfo(name, out userClassID, out channel, out accountType, out hasFreePeriod, out revertAccountAfter);
                System.Web.HttpContext.Current.Session["UserName"] = name;
                System.Web.HttpContext.Current.Session["UserClassID"] = userClassID;
                System.Web.HttpContext.Current.Session["LastValidity"] = System.DateTime.Now.Ticks;
                isLogOn = true;
            }
        }

        /// <summary>
        /// Every out parameter gets a default first, so all return paths leave them defined.
        /// Returns true only when the service answers with well-formed XML holding exactly one
        /// /AccountInfo/row whose required attributes can be read.
        /// </summary>
        public bool GetUserInfo(string UserName, out string UserClassID, out string channel, out int accountType, out bool hasFreePeriod, out DateTime revertAccountAfter)
        {
            channel = "";
            UserClassID = "";
            hasFreePeriod = false;
            accountType = 0;
            revertAccountAfter = DateTime.MinValue;

            VelnetraRegistrationWEB wsRequest = new VelnetraRegistrationWEB();
            // This call sits outside any try, so a service failure propagates to the caller, and
            // through LoginUser to the page.
            string result = wsRequest.GetAccountInfo(UserName);

            try
            {
                // Appends a time|name|response line to a local log file. Any write failure is
                // swallowed, so logging cannot stop the lookup.
                System.IO.File.AppendAllText(@"C:\inetpub\wwwroot\player.musicservice.example\logs\Psswd_accountInfo.txt", string.Format("{0}|{1}|{2}\n\n", DateTime.Now, UserName, result));
            }
            catch { }

            XmlDocument xmlDokument = new XmlDocument();
            try
            {
                xmlDokument.LoadXml(result);
            }
            catch (XmlException)
            {
                return false;
            }
            XmlNodeList nodes = xmlDokument.SelectNodes("/AccountInfo/row");

            if (nodes == null)
                return false;

            if (nodes.Count != 1)
                return false;

            try
            {
                // ClassID, Channel, AccountType and HasFreePeriod must be present. A missing one
                // throws NullReferenceException, which the catch turns into false, but values
                // already assigned stay in the out parameters. An AccountType that does not parse
                // simply leaves 0.
                UserClassID = nodes[0].Attributes["ClassID"].Value.ToLower();
                channel = nodes[0].Attributes["Channel"].Value.ToLower();
                Int32.TryParse(nodes[0].Attributes["AccountType"].Value, out accountType);
                // RevertAccountAfter is the only optional attribute. When present, only its first
                // ten characters are converted, using the current culture. A shorter or unparsable
                // value throws into the catch.
                string tmp = nodes[0].Attributes["RevertAccountAfter"] == null ? "" : nodes[0].Attributes["RevertAccountAfter"].Value;
                if (tmp != "")
                    revertAccountAfter = Convert.ToDateTime(nodes[0].Attributes["RevertAccountAfter"].Value.Substring(0, 10));
                // Only the exact string "1" sets hasFreePeriod.
                if (nodes[0].Attributes["HasFreePeriod"].Value == "1")
                    hasFreePeriod = true;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the service answers exactly 1. Any other number gives false, and
        /// so does any exception from the call, since isOk stays 0.
        /// </summary>
        public bool CheckUserNameAndPassword(string UserName, string psswd)
        {
            int isOk = 0;

            try
            {
                VelnetraRegistrationWEB wsRequest = new VelnetraRegistrationWEB();
                isOk = wsRequest.CheckUserNameAndPassword(UserName, psswd);
            }
            catch (Exception) { }

            if (isOk != 1)
                return false;

            return true;
        }

        //Hledani s logikou
        public string Search(string query, int page = 1, int cnt = 20)
        {
            StringBuilder bldr = new StringBuilder();

            try
            {
                VelnetraRegistrationWEB searcher = new VelnetraRegistrationWEB();

                // A page below 1 becomes 1 before the offset is computed. For example, page 3 with
                // cnt 20 asks the service for items starting at 40.
                if (page < 1)
                    page = 1;

                int start = (page - 1) * cnt;

                string xml = searcher.Jalvivio_Search(query, start, cnt);

                bool loggedIn = false;
                // Any UserName in the session, as set by LoginUser, counts as signed in and
                // switches the row links to direct velnetra: addresses.
                if (HttpContext.Current.Session["UserName"] != null)
                {
                    loggedIn = true;
                }

                XmlDocument xmlDokument = new XmlDocument();
                xmlDokument.LoadXml(xml);
                int numItems = 0;
                // A missing SearchResult or NumItems element or attribute throws and ends in the
                // catch. An unparsable count leaves numItems at 0, so only the total line is
                // rendered, with no table.
                Int32.TryParse(xmlDokument["SearchResult"]["NumItems"].Attributes["NumItems"].Value, out numItems);
                bldr.Append("<div id=\"search\"><h1> Výsledky hledaní: </h1>");
                bldr.Append("<div class=\"result\">Celkem skladeb: " + xmlDokument["SearchResult"]["NumItems"].Attributes["NumItems"].Value + "</div>");
                if (numItems > 0)
                {
                    // Ceiling division: 45 items with cnt 20 gives (45 + 19) / 20 = 3 pages. A cnt
                    // of 0 throws DivideByZeroException here, which the catch turns into the
                    // failure block.
                    int maxPage = (numItems + cnt - 1) / cnt;
                    // This clamp comes after the service request, so it only affects row shading
                    // and the pager, not which items were fetched.
                    if (page > maxPage)
                        page = maxPage;
                    XmlNodeList nodes = xmlDokument.SelectNodes("//SearchResult/row");

                    // rowNumber only picks the row class. Starting at page + 1, page 1 begins at
                    // 2, so its first row gets searchItemOdd and the classes alternate from there.
                    int rowNumber = page + 1;
                    bldr.Append("<table style=\"width:100%;\" border=\"0\" ><tr><th width=\"50\"></th><th style=\"width:180px;\">Skladba</th><th  style=\"width:140px;\">Umělec</th><th  style=\"width:60px;\">Čas</th><th  style=\"width:180px;\">Album</th></tr>");
                    foreach (XmlNode n in nodes)
                    {
                        string numberTitle = n.Attributes["VersionTitle"].Value;
                        // A non-empty VersionTitle is wrapped as " (x) " and printed right after
                        // the title.
                        if (numberTitle != "")
                            numberTitle = " (" + numberTitle + ") ";
                        string tr = rowNumber % 2 == 0 ? "searchItemOdd" : "searchItem";
                        if (loggedIn)
                        {
                            bldr.Append(
                                string.Format("<tr class=\"" + tr + "\"><td><img src=\"http://img.musicservice.example/default.aspx?res=40&img={5}\"></td>" +
                                    "    <td class=\"title\"><a href=\"{7}\">{1}{2}</a></td>" +
                                    "   <td class=\"text-blue bold\"><a href=\"{9}\">{6}</a></td>" +
                                    "   <td class=\"length\">{3}</td>" +
                                    "   <td class=\"bold\"><a href=\"{8}\">{4}</a></td></tr>",
                                    rowNumber.ToString(),
                                    n.Attributes["Title"].Value,
                                    numberTitle,
                                    n.Attributes["Length"].Value,
                                    n.Attributes["ProductDisplayName"].Value,
                                    n.Attributes["ImageClassID"].Value,
                                    n.Attributes["ParticipantDisplayName"].Value,
                                    "velnetra:track:" + n.Attributes["TrackClassID"].Value,
                                    "velnetra:product:" + n.Attributes["ProductClassID"].Value,
                                    "velnetra:participant:" + n.Attributes["ParticipantClassID"].Value
                                    ));
                        }
                        else
                        {
                            // Signed-out visitors get LandingPage.aspx links that carry the same
                            // velnetra: address, URL-encoded, in the link parameter.
                            bldr.Append(
                                string.Format("<tr class=\"" + tr + "\"><td><img src=\"http://img.musicservice.example/default.aspx?res=40&img={5}\"></td>" +
                                "    <td class=\"title\"><a href=\"./LandingPage.aspx?link={7}\">{1}{2}</a></td>" +
                                "   <td class=\"text-blue bold\"><a href=\"./LandingPage.aspx?link={9}\">{6}</a></td>" +
                                "   <td class=\"length\">{3}</td>" +
                                "   <td class=\"bold\"><a href=\"./LandingPage.aspx?link={8}\">{4}</a></td></tr>",
                                rowNumber.ToString(),
                                n.Attributes["Title"].Value,
                                numberTitle,
                                n.Attributes["Length"].Value,
                                n.Attributes["ProductDisplayName"].Value,
                                n.Attributes["ImageClassID"].Value,
                                n.Attributes["ParticipantDisplayName"].Value,
                                HttpUtility.UrlEncode("velnetra:track:" + n.Attributes["TrackClassID"].Value),
                                HttpUtility.UrlEncode("velnetra:product:" + n.Attributes["ProductClassID"].Value),
                                HttpUtility.UrlEncode("velnetra:participant:" + n.Attributes["ParticipantClassID"].Value)
                                ));
                        }
                        rowNumber++;
                    }

                    string paggingstr = "";
                    Dictionary<int, string> reffs = new Dictionary<int, string>();
                    // The pager appears only when the results span more than one page.
                    if (numItems > cnt)
                    {
                        // Each page number is emitted at most once, tracked by reffs. Page 1 and
                        // maxPage always appear, plus every page within five of the current one.
                        // An ellipsis follows 1 when page > 5 and precedes maxPage when page + 5 <
                        // maxPage. For example, maxPage 20 with page 10 yields 1 … 5 to 15 … 20,
                        // with 10 as plain text.
                        for (int i = 1; i <= maxPage; i++)
                        {
                            if (i == 1)
                            {
                                reffs.Add(i, "./MJSearch.aspx?q=" + HttpUtility.UrlEncode(query) + "&page=" + i.ToString());
                                if (i != page)
                                    paggingstr += "<a href=\"./MJSearch.aspx?q=" + HttpUtility.UrlEncode(query) + "&page=" + i.ToString() + "\">" + i.ToString() + "</a> ";
                                else
                                    paggingstr += " " + page + " ";
                                if (page > 5)
                                    paggingstr += "<span class=\"text-blue\"> &nbsp;...&nbsp;</span>";
                            }
                            // This runs before the window test, so the last page is already in
                            // reffs and the window branch skips it.
                            if (i == maxPage)
                            {
                                reffs.Add(i, "./MJSearch.aspx?q=" + HttpUtility.UrlEncode(query) + "&page=" + i.ToString());

                                if (page + 5 < maxPage)
                                    paggingstr += "<span class=\"text-blue\"> &nbsp;...&nbsp;</span>";

                                if (i != page)
                                    paggingstr += "<a href=\"./MJSearch.aspx?q=" + HttpUtility.UrlEncode(query) + "&page=" + i.ToString() + "\">" + i.ToString() + "</a> ";
                                else
                                    paggingstr += " " + page + " ";
                            }

                            if ((i >= (page - 5)) && (i <= page + 5) && (!reffs.ContainsKey(i)))
                            {
                                reffs.Add(i, "./MJSearch.aspx?q=" + HttpUtility.UrlEncode(query) + "&page=" + i.ToString());
                                if (i != page)
                                    paggingstr += "<a href=\"./MJSearch.aspx?q=" + HttpUtility.UrlEncode(query) + "&page=" + i.ToString() + "\">" + i.ToString() + "</a> ";
                                else
                                    paggingstr += " " + page + " ";
                            }
                        }

                        if (reffs.Count > 0)
                        {
                            bldr.Append("<tr><th colspan=\"5\" style=\"text-align:center\">" + (paggingstr) + "</th></tr>");
                        }
                    }
                    bldr.Append("</table>");
                }
                bldr.Append("</div> ");

            }
            catch (Exception)
            {
                // Any exception, whether from the service, XML parsing or a missing row attribute,
                // discards the partial HTML, so the caller gets only this failure block.
                bldr.Clear();
                bldr.Append("<div>Vyhledavani se nezdarilo</div>");
            }
            return bldr.ToString();
        }
    }
}
