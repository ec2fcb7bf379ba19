/*
 * Landing page for shared links. It takes a link from a short term looked up in the Links table or
 * from the link parameter, keeps it only when it uses the velnetra: scheme, and asks a backend
 * page for the link's type, title, artist and image. A channel parameter switches the texts, the
 * download address and the title and head markup between two variants, and the type picks a
 * heading from one of two dictionaries. The labels end up showing an image link to the shared item
 * plus texts for opening it or installing the application.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.IO;
using System.Net;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace SysaLin
{
    public partial class MJLandingPage : System.Web.UI.Page
    {
        /// <summary>
        /// Headings keyed by the type field returned by the backend; the default channel uses this
        /// dictionary.
        /// </summary>
        public Dictionary<string, string> sdileniTextyCZ = new Dictionary<string, string>()
        {
            {"user", "Sdílení uživatele"},
            {"playlist", "Sdílení playlistu"},
            {"participant", "Sdílení interpreta"},
            {"product", "Sdílení alba"},
            {"track", "Sdílení skladby"}
        };
        /// <summary>
        /// Same keys as above, with the texts used for every channel other than the default.
        /// </summary>
        public Dictionary<string, string> sdileniTextySK = new Dictionary<string, string>()
        {
            {"user", "Zdieľanie užívateľa"},
            {"playlist", "Zdieľanie playlistu"},
            {"participant", "Zdieľanie interpreta"},
            {"product", "Zdieľanie albumu"},
            {"track", "Zdieľanie skladby"}
        };
        /// <summary>
        /// Local SQL Server Express database reached with Windows authentication, used only by
        /// GetLink.
        /// </summary>
        public const string ConString = "Server=localhost\\SQLEXPRESS;Database=velnetra;Trusted_Connection=True;";

        protected void Page_Load(object sender, EventArgs e)
        {
            string link;

            // A term value takes priority over link; an unknown term yields an empty link.
            if (!String.IsNullOrEmpty(Request["term"]))
            {
                link = GetLink(Request["term"]);
            }
            else
            {
                link = Request.Params["link"];
            }

            if (!String.IsNullOrEmpty(link))
            {
                // The link is URL-decoded once more here, on top of the request's own decoding.
                link = Server.UrlDecode(link);
                // Only a velnetra: link is offered; another scheme counts as no link.
                if (!link.StartsWith("velnetra:", StringComparison.OrdinalIgnoreCase))
                    link = "";
            }

            string downloadMJurl = "http://www.portal.example/portal/product.html";
            string downloadMJtext1 = "Pokud máte aplikaci VelneTra ve svém PC již nainstalovanou, pokračujte kliknutím ";
            string downloadMJtext2 = "sem";
            string downloadMJtext3 = "V opačném případě si aplikaci VelneTra můžete zdarma nainstalovat z této ";
            string downloadMJtext4 = "adresy";
            string sdileniTextVstup = "od uživatele ";
            string sdileniTextVstup2 = " skladeb";
            string channel = "velnetra";
            // Only "evsavia", compared case-insensitively, changes the texts; any other value
            // keeps the defaults, so channel is always one of two values.
            if (!String.IsNullOrEmpty(Request.Params["channel"]))
            {
                string channelStrLwr = Request.Params["channel"].ToLowerInvariant();
                switch (channelStrLwr)
                {
                    case "evsavia":
                        downloadMJurl = "http://www.partner.example/velnetra/download";
                        downloadMJtext1 = "Ak už máte aplikáciu VelneTra nainštalovanú na svojom PC, pokračujte kliknutím ";
                        downloadMJtext2 = "sem";
                        downloadMJtext3 = "V opačnom prípade si aplikáciu Velnetra môžete zadarmo nainštalovať z tejto ";
                        downloadMJtext4 = "adresy";
                        sdileniTextVstup = "od užívateľa ";
                        sdileniTextVstup2 = " skladieb";
                        channel = "evsavia";
                        break;
                }
            }

            // The head label receives raw script and link markup, so it is not encoded. The two
            // branches differ in the analytics account and the extra stylesheet.
            switch (channel)
            {
                case "velnetra":
                    LiteralTitle.Text = "VelneTra.cz &ndash; Vaše oblíbená hudba vždy s Vámi!";
                    LabelHead.Text = "<script type=\"text/javascript\">" +
                                     "  var _gaq = _gaq || [];" +
                                     "_gaq.push(['_setAccount', 'UA-00000000-1']);" +
                                     "_gaq.push(['_trackPageview']);" +

                                     "(function () {" +
                                     "   var ga = document.createElement('script'); ga.type = 'text/javascript'; ga.async = true;" +
                                     "  ga.src = ('https:' == document.location.protocol ? 'https://ssl' : 'http://www') + '.google-analytics.com/ga.js';" +
                                     " var s = document.getElementsByTagName('script')[0]; s.parentNode.insertBefore(ga, s);" +
                                     "})();" +
                                     "</script>";
                    break;
                default:
                    LiteralTitle.Text = "o hudbe - VelneTra";
                    LabelHead.Text = "<link rel=\"stylesheet\" type=\"text/css\" href=\"http://www.portal.example/portal/css/ohudbe-mj-lp.css\" media=\"screen,projection\" />" +
                                     "<script type=\"text/javascript\">" +
                                     "    var _gaq = _gaq || [];" +
                                     "    _gaq.push(['_setAccount', 'UA-00000000-2']);" +
                                     "    _gaq.push(['_trackPageview']);" +
                                     "    (function () {" +
                                     "        var ga = document.createElement('script'); ga.type = 'text/javascript'; ga.async = true;" +
                                     "        ga.src = ('https:' == document.location.protocol ? 'https://ssl' : 'http://www') + '.google-analytics.com/ga.js';" +
                                     "        var s = document.getElementsByTagName('script')[0]; s.parentNode.insertBefore(ga, s);" +
                                     "    })();" +
                                     "</script>";
                    break;
            }

            string Title;
            string Artist;
            string Image;
            string Type;

            // An empty link is still sent to the backend; a reply with fewer than four fields
            // leaves all four outputs empty.
            GetLandingData(link, out Title, out  Artist, out  Image, out Type);

            // Playlists get a prefix before Artist and participants a suffix after it, both in the
            // channel's language.
            if (Type == "playlist")
                Artist = sdileniTextVstup + Artist;
            if (Type == "participant")
                Artist += sdileniTextVstup2;

            string sdileniText = "";

            // TryGetValue sets sdileniText to null for an unknown or empty type, which leaves the
            // heading empty.
            switch (channel)
            {
                case "velnetra":
                    sdileniTextyCZ.TryGetValue(Type, out sdileniText);
                    break;
                default:
                    sdileniTextySK.TryGetValue(Type, out sdileniText);
                    break;
            }

            // Both known channels build the same markup, and only the texts differ between them.
            switch (channel)
            {
                case "velnetra":
                case "evsavia":
                    LabelContent.Text = "";

                    LabelNadpis.Text = sdileniText;

                    // Link, image, title and artist come from the request or the backend and are
                    // HTML-encoded. An empty link still renders an anchor with an empty href.
                    LabelArtist.Text =
                        " <a href=\"" + HttpUtility.HtmlEncode(link) + "\"><img src=\"" + HttpUtility.HtmlEncode(Image) + "\" alt=\"" + HttpUtility.HtmlEncode(Title) +
                        "\" height=\"132\" width=\"132\"></a> <div class=\"te\"><h3>" + HttpUtility.HtmlEncode(Title) + "</h3> <p>" + HttpUtility.HtmlEncode(Artist) +
                        "</p></div>";

                    // The download texts and URL are set inside this method and are inserted
                    // without encoding.
                    LabelRunText.Text =
                        "<p>" + downloadMJtext1 + "<a href=\"" + HttpUtility.HtmlEncode(link) + "\">" + downloadMJtext2 + "</a> </p><br/><p>" +
                        downloadMJtext3 + "<a href=\"" + downloadMJurl + "\">" + downloadMJtext4 + "</a>.</p>";

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Calls the backend synchronously and reads the reply as Type|Title|Artist|Image. Names
        /// joined by ~#~ become comma lists, so "A~#~B" gives "A, B". A network failure throws to
        /// the caller.
        /// </summary>
        public void GetLandingData(string link, out string Title, out string Artist, out string Image, out string Type)
        {
            string URLPref = "http://backend.portal.example/LandingData.aspx?link=" + HttpUtility.UrlEncode(link);
            WebRequest req = WebRequest.Create(URLPref);
            string result;
            using (WebResponse resp = req.GetResponse())
            using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                result = sr.ReadToEnd();

            string[] res = result.Split('|');
            // An answer without the 4 fields (an empty or error text) counts as an unknown link.
            if (res.Length < 4)
                res = new[] { "", "", "", "" };
            // Fields after the fourth are ignored.
            Type = res[0];
            Title = res[1].Replace("~#~", ", ");
            Artist = res[2].Replace("~#~", ", ");
            Image = res[3];
        }

        /// <summary>
        /// Returns the link column of the first Links row whose nicelink equals the term,
        /// URL-decoded, or an empty string when no row matches. The term is passed as a query
        /// parameter, and a null term goes in as DBNull, which no row equals.
        /// </summary>
        public string GetLink(string nicelink)
        {
            string ret = "";
            using (SqlConnection sqlCon = new SqlConnection(ConString))
            {
                sqlCon.Open();
                string fileSql = "select * from Links where nicelink=@nicelink";

                SqlCommand fileCmd = new SqlCommand(fileSql, sqlCon);
                fileCmd.Parameters.AddWithValue("@nicelink", (object)nicelink ?? DBNull.Value);

                SqlDataReader dr = fileCmd.ExecuteReader();
                if (dr.Read())
                {
                    ret = HttpUtility.UrlDecode(dr["link"].ToString());
                }
            }
            
            return ret;
        }
    }
}
