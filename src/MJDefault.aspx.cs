/*
 * Home page code-behind that fills a news list and sends search queries on to the search page. On
 * load, News asks the registration web service for a fixed playlist's XML, picks up to seven rows
 * at random with one per product class, and builds HTML list items from their attributes. Any
 * failure in that step is swallowed and yields an empty string, so the page still renders without
 * news. The search button redirects with the URL-encoded query and page 1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using SysaLin.Classes;

namespace SysaLin
{
    public partial class MJDefault : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            LabelNews.Text = News();

            // Clears the search box in the browser whenever it gains focus.
            SearchQuery.Attributes.Add("onfocus", "this.value=''");
        }

        public string News()
        {
            StringBuilder builder = new System.Text.StringBuilder();

            try
            {
                cz.velnetraWEB.ws.VelnetraRegistrationWEB registrationws = new cz.velnetraWEB.ws.VelnetraRegistrationWEB();
                string playlistXml = registrationws.GetPlaylistContents("xZanzHnYmmxCWo8Pjim1uk", "", "");
                XmlDocument playlistDocument = new XmlDocument();
                playlistDocument.LoadXml(playlistXml);
                // Each Playlist/row element supplies one item. Every attribute read below must
                // exist, or the null access throws and the catch drops the whole list.
                XmlNodeList objNodeLst = playlistDocument.SelectNodes("//Playlist/row");
                Dictionary<string, string> productClassDict = new Dictionary<string, string>();
                Random random = new Random();

                foreach (XmlNode xNode in objNodeLst)
                {
                    string productClassID = xNode.Attributes["ProductClassID"].Value;
                    string versionTitle = xNode.Attributes["VersionTitle"].Value;
                    // A non-empty version title is wrapped in parentheses with spaces, so "Live"
                    // becomes " (Live) " after the product name.
                    if (versionTitle != "")
                    {
                        versionTitle = " (" + versionTitle + ") ";
                    }

                    // Each row is taken with a one-in-two chance and only when its product class
                    // is new, so the list varies per request and shows at most one track per
                    // product class.
                    if (random.Next(2) == 0 && !productClassDict.ContainsKey(productClassID))
                    {
                        // Every shown value is HTML-encoded and the track link is URL-encoded. In
                        // participant names each '|' becomes '; ', so "a|b" turns into "a; b".
                        productClassDict.Add(productClassID, string.Format("<a href=\"LandingPage.aspx?link=" + HttpUtility.UrlEncode("velnetra:track:" + xNode.Attributes["TrackClassID"].Value) + " \"><span class=\"image\"><img src=\"http://images.portal.example/default.aspx?res=130&img={0}\" width=\"108\" height=\"108\" alt=\"{1}\"/></span><span class=\"desc\"><strong>{2}</strong><br/>{3}<br/><span style=\"color: rgb(124,124,124);\">{4}</span></span></a>", HttpUtility.HtmlEncode(xNode.Attributes["ImageClassID"].Value), HttpUtility.HtmlEncode(xNode.Attributes["ProductDisplayName"].Value), HttpUtility.HtmlEncode(xNode.Attributes["ParticipantDisplayName"].Value.Replace("|", ";").Replace(";", "; ")), HttpUtility.HtmlEncode(xNode.Attributes["ProductDisplayName"].Value + versionTitle), HttpUtility.HtmlEncode(xNode.Attributes["Genre"].Value)));
                    }
                    // Stops once seven items are collected; when fewer rows are picked, the list
                    // is simply shorter.
                    if (productClassDict.Count >= 7)
                        break;
                }

                builder.Append("<h2 class=\"star\">Novinky</h2> <ul class=\"list-music\">");

                foreach (KeyValuePair<string, string> kvp in productClassDict)
                {
                    builder.Append("<li>" + kvp.Value + "</li>");
                }

                builder.Append("</ul>");

            }
            catch (Exception)
            {
            }

            // Appending happens only after the loop, so any failure inside the try returns an
            // empty string.
            return builder.ToString();

        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            string query = "";
            if (!string.IsNullOrEmpty(SearchQuery.Text))
            {
                query = SearchQuery.Text;
            }

            // An empty box sends an empty q, and the search always starts at page 1.
            Response.Redirect("./MJSearch.aspx?q=" + HttpUtility.UrlEncode(query) + "&page=1");
        }
    }
}
