/*
 * Builds a sharing landing page in one of two forms: the text of a static file chosen by the
 * action parameter, or a card for a link that is looked up by term or taken from the link
 * parameter. For a link, ProcessLink gets a pipe-separated record from a remote service through
 * GetLandingData. It turns the record's fields into Open Graph meta tags for the head and HTML for
 * the body. The channel parameter is read in Page_PreInit to pick the master page and title, and
 * again in ProcessLink to pick texts and layout, so both switches must list the same channel
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using System.Text;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;

namespace SysaLin
{
    public partial class LandingPage : System.Web.UI.Page
    {
        #region public properties

        /// <summary>
        /// Used only by GetLink; GetActionLink takes the MJAspone connection string from
        /// configuration instead, so the two lookups can reach different databases.
        /// </summary>
        public const string ConString = "Server=localhost;Database=velnetra;User ID=YOUR_DB_USER;Password=YOUR_DB_PASSWORD;Trusted_Connection=False;";

        #endregion

        /// <summary>
        /// Controls bound from the page markup. contentLanding and contentAction are the two panels
        /// whose Visible flags Page_Load sets. LiteralArtistSk holds the whole card for the channel
        /// with Slovak texts, while LiteralArtist and LiteralRunText hold the image and the text of
        /// the default layout.
        /// </summary>
        protected Literal LiteralHead;
        protected HtmlGenericControl contentLanding;
        protected Label LabelNadpis;
        protected Literal LiteralArtist;
        protected Literal LiteralRunText;
        protected HtmlGenericControl skContentLanging;
        protected Literal LiteralArtistSk;
        protected HtmlGenericControl contentAction;

        /// <summary>
        /// Returns the text of RootPath\actionSite\&lt;action&gt;.txt, with RootPath read from
        /// appSettings. It returns an empty string when the name holds a slash or backslash or no
        /// such file exists. For action "promo" and RootPath "D:\web" it reads
        /// D:\web\actionSite\promo.txt.
        /// </summary>
        public string GetStaticPage(string action)
        {
           // Stays empty when the file is not found, so the action panel is shown with no content.
           string outputResult = "";

            // An action is a file name in actionSite: a name with a path in it is none.
            if (action.IndexOfAny(new[] { '/', '\\' }) < 0 && File.Exists(ConfigurationManager.AppSettings.Get("RootPath") + "\\actionSite\\" + action + ".txt"))
            {
                //existuje action!

                string path = ConfigurationManager.AppSettings.Get("RootPath") + "\\actionSite\\" + action + ".txt";

                FileInfo info = new FileInfo(path);

                // addparam is always empty, so every "&addparam" marker in the file is removed
                // rather than filled in.
                string addparam ="";

                if (info.Exists)
                {
                    // The text is returned as raw markup: Page_Load assigns it to InnerHtml
                    // without encoding, so the file must hold the HTML to show.
                    outputResult = File.ReadAllText(info.FullName);
                    outputResult = outputResult.Replace("&addparam", addparam);
                }
            }
            return outputResult;
        }

        /// <summary>
        /// Runs only when a channel parameter is present; without one, the master page and title
        /// from the markup stay as they are. The master page file can be changed only at PreInit,
        /// before the page builds its control tree, which is why this switch sits here and not in
        /// Page_Load.
        /// </summary>
        protected void Page_PreInit(Object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(Request.Params["channel"]))
            {
                // Lowercased so the channel match ignores case, the same way ProcessLink compares
                // it.
                string channel = Request.Params["channel"].ToLowerInvariant();

                switch (channel)
                {
                    case "orangesk":
                        this.Page.MasterPageFile = "~/SkSite.Master";
                        Master.Page.Title = "o hudbe - VelneTra";
                        break;
                    default:
                        Master.Page.Title = "VelneTra.cz &ndash; Vaše oblíbená hudba vždy s Vámi!";
                        break;
                }
            }    
        }

        /// <summary>
        /// Looks up a short name in the Links table and returns the link column of the first
        /// matching row, URL-decoded; returns an empty string when no row matches. A stored value
        /// "velnetra%3Atrack%3A12" comes back as "velnetra:track:12". The name travels as a SQL
        /// parameter, never as part of the query text.
        /// </summary>
        public string GetLink(string nicelink)
        {
            string link = "";

            using (SqlConnection con = new SqlConnection(ConString))
            {
                con.Open();
                string query = "select * from Links where nicelink=@nicelink";
                SqlCommand cmd = new SqlCommand(query, con);
                cmd.Parameters.AddWithValue("@nicelink", nicelink);
                // Only the first row is read; further rows with the same nicelink are ignored.
                SqlDataReader rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    link = HttpUtility.UrlDecode(rdr["link"].ToString());
                }
            }

            return link;

            
            
        }


        /// <summary>
        /// Same lookup as GetLink, but against the ActionLinks table and through the MJAspone
        /// connection string from configuration.
        /// </summary>
        public string GetActionLink(string nicelink)
        {
            string link = "";

            using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["MJAspone"].ConnectionString))
            {
                con.Open();
                string query = "select * from ActionLinks where nicelink=@nicelink";
                SqlCommand cmd = new SqlCommand(query, con);
                cmd.Parameters.AddWithValue("@nicelink", nicelink);
                SqlDataReader rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    link = HttpUtility.UrlDecode(rdr["link"].ToString());
                }
            }

            return link;



        }


        /// <summary>
        /// Heading texts keyed by the record type that GetLandingData returns. ProcessLink uses
        /// this Czech set for every channel except the Slovak one, and the keys match the case
        /// labels of its type switch.
        /// </summary>
        public Dictionary<string, string> sdileniTextyCZ = new Dictionary<string, string>() { 
                              {"user","Sdílení uživatele"},
                              {"playlist","Sdílení playlistu"},
                              {"participant","Sdílení interpreta"},
                              {"product","Sdílení alba"},
                              {"track","Sdílení skladby"}};

        /// <summary>
        /// Slovak heading texts with the same keys, chosen only for the Slovak channel.
        /// </summary>
        public Dictionary<string, string> sdileniTextySK = new Dictionary<string, string>() { 
                              {"user","Zdieľanie užívateľa"},
                              {"playlist","Zdieľanie playlistu"},
                              {"participant","Zdieľanie interpreta"},
                              {"product","Zdieľanie albumu"},
                              {"track","Zdieľanie skladby"}};

        
        /// <summary>
        /// Decides what the page shows. A non-empty action parameter selects the static-file panel
        /// and ends here. Otherwise a link is resolved and, if it uses the velnetra: scheme,
        /// ProcessLink renders it into the landing panel. With no usable link both panels are
        /// hidden and only the master page content remains.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(Request["action"]))
            {

                // Trimmed and lowercased before it becomes a file name, so " Promo " reads
                // promo.txt.
                string action=Request["action"].Trim().ToLower();

                contentLanding.Visible = false;
                contentAction.Visible = true;
                /*actionContent
                 1. najdu action z url
                 2. najdu soubor v adresari actionSite, neni tam-konec
                 3. treba radku v souboru a zamenim
                 4. vratim vysledek do post

                 */
                contentAction.InnerHtml = GetStaticPage(action);
                // Returning here keeps the link handling below from resetting the panel flags just
                // set.
                return;
            }
            
            //zjisti se jestli je v url klic - tj. ze k nemu jde zjistit link
            string link;

            // A term parameter wins over the link parameter; it is treated as a short name and
            // resolved through the Links table.
            if (!String.IsNullOrEmpty(Request["term"]))
            {
                link = GetLink(Request["term"]);
            }
            else
            {
                if (!String.IsNullOrEmpty(Request["action"]))
                {
                    link = GetLink(Request["action"]);
                }
                else
                {
                    // Request.Params searches the query string, form, cookies and server
                    // variables, so the link can arrive by GET or POST.
                    link = Request.Params["link"];    
                }
            }
            

            

            // Only a velnetra: link is offered; another scheme counts as no link.
            if (!string.IsNullOrEmpty(link) && link.StartsWith("velnetra:", StringComparison.OrdinalIgnoreCase))
            {
                // ProcessLink fills the head and body literals before the landing panel is made
                // visible; the link passed here is known to start with velnetra:.
                ProcessLink(link);

                contentLanding.Visible = true;
                contentAction.Visible = false;
            }
            else
            {
                // An empty link, an unknown term or a link with another scheme leaves both panels
                // hidden.
                contentLanding.Visible = false;
                contentAction.Visible = false;
            }

        }

        /// <summary>
        /// Renders the card for a link. It fetches the link's record through GetLandingData and
        /// builds meta tags and a heading from the record type. It then writes the HTML into the
        /// literals of the layout chosen by channel. Texts default to Czech; only the Slovak
        /// channel replaces them, together with the registration link.
        /// </summary>
        private void ProcessLink(string link)
        {
            string reglink="http://www.portal.example/registrace.aspx";

            string defText1="od uživatele ";
            string defText2=" skladeb";
            string defText3="Uživatel";
            string defText4="Umělec";
            // Default channel when the request has none; any value other than the Slovak one ends
            // in the default branch of both switches below.
            string channel = "velnetra";


            if (!String.IsNullOrEmpty(Request.Params["channel"])) channel = Request.Params["channel"].ToLowerInvariant();


            // Only the Slovak channel changes the texts. reglink is overwritten there too, but the
            // Slovak layout writes its own download link, so reglink is read only by the default
            // layout.
            switch (channel)
            {
                case "orangesk":
                    reglink="http://www.partnerportal.example/app/download";
                    defText1 = "od užívateľa ";
                    defText3 = "Užívateľ ";
                    defText2 = " skladieb";
                    defText4 = "Umelec";
                    channel = "orangesk";
                    break;
            }

            string Type;
            string TrackTitle;
            string TrackClassID;
            string AlbumTitle;
            string AlbumClassID;
            string ArtistTitle;
            string ArtistClassID;
            string PlaylistTitle;
            string PlaylistClassID;
            string UserName;
            string UserClassID;
            string Image;

            // These starting values are never read: GetLandingData assigns every out parameter
            // before it returns.
            TrackTitle="";
            TrackClassID="";
            AlbumTitle="";
            AlbumClassID="";
            ArtistTitle="";
            ArtistClassID="";
            PlaylistTitle="";
            PlaylistClassID="";
            UserName="";
            UserClassID="";
            Image="";
            string Pocet="";

            // Makes a blocking HTTP request; a failure there is not caught here and ends the
            // request with an exception.
            GetLandingData(link, out Type, out TrackTitle, out TrackClassID, out AlbumTitle, out AlbumClassID, out ArtistTitle, out ArtistClassID, out PlaylistTitle, out PlaylistClassID, out UserName, out UserClassID, out Image,out Pocet);

            // imgTitle becomes the image alt text. secondTitle and thirdTitle are HTML fragments
            // for the two text lines, and desc, set only for tracks, adds an album line.
            string imgTitle = "";
            string secondTitle = "";
            string thirdTitle = "";
            string desc = "";


            // Collects the Open Graph meta tags written to LiteralHead; the first three are the
            // same for every type.
            StringBuilder headOutput = new StringBuilder();
            headOutput.Append("<meta property=\"fb:app_id\" content=\"YOUR_FACEBOOK_APP_ID\" />");
            headOutput.Append("<meta property=\"og:site_name\" content=\"VelneTra\" />");
            headOutput.Append("<meta property=\"og:audio:type\"  content=\"audio/vnd.facebook.bridge\" />");

            // An empty or unknown Type matches no case, which is what happens when the service
            // returns fewer than 13 fields. Then only the three fixed tags are written and all
            // titles stay empty.
            switch (Type)
            {
                case "track":
                    // A track shows its own title, then its artist, with the album as the extra
                    // desc line.
                    imgTitle = TrackTitle;
                    secondTitle = String.Format("<span class=\"popis\">Skladba:</span> <a href=\"velnetra:track:{0}\">{1}</a>", TrackClassID, TrackTitle);
                    thirdTitle = String.Format("<span class=\"popis\">"+defText4+":</span>  <a href=\"velnetra:participant:{0}\">{1}</a>", ArtistClassID, ArtistTitle);
                    desc = String.Format("<span class=\"popis\">Album:</span>  <a href=\"velnetra:album:{0}\">{1}</a>", AlbumClassID, AlbumTitle);
                    headOutput.Append(String.Format("<meta property=\"og:title\" content=\"{0}\" />", TrackTitle)); 
                    headOutput.Append(String.Format("<meta property=\"og:type\" content=\"music.song\" />"));
                    headOutput.Append(String.Format("<meta property=\"og:image\" content=\"{0}\" />", Image));
                    // The og:url and og:audio values point back to this page with a link
                    // parameter, which Page_Load reads to rebuild the same card.
                    headOutput.Append(String.Format("<meta property=\"og:url\" content=\"http://portal.example/LandingPage.aspx?link=velnetra:track:{0}\" />", TrackClassID));
                    headOutput.Append(String.Format("<meta property=\"og:audio\" content=\"http://portal.example/LandingPage.aspx?link=velnetra:track:{0}&play=true\" />", TrackClassID));
                    headOutput.Append(String.Format("<meta property=\"music:musician\" content=\"http://portal.example/LandingPage.aspx?link=velnetra:participant:{0}\" />", ArtistClassID));
                    headOutput.Append(String.Format("<meta property=\"music:album\" content=\"http://portal.example/LandingPage.aspx?link=velnetra:product:{0}\" />", AlbumClassID));
                    
                    break;
                // An album record gets no og:url or og:audio tag and no desc line.
                case "product":
                    imgTitle = AlbumTitle;
                    secondTitle = String.Format("<span class=\"popis\">Album:</span> <a href=\"velnetra:album:{0}\">{1}</a>", AlbumClassID, AlbumTitle);
                    thirdTitle = String.Format("<span class=\"popis\">"+defText4+":</span> <a href=\"velnetra:participant:{0}\">{1}</a>", ArtistClassID, ArtistTitle);
                    headOutput.Append(String.Format("<meta property=\"og:title\" content=\"{0}\" />", AlbumTitle));
                    headOutput.Append(String.Format("<meta property=\"og:type\" content=\"music.album\" />"));
                    headOutput.Append(String.Format("<meta property=\"og:image\" content=\"{0}\" />", Image));
                    headOutput.Append(String.Format("<meta property=\"music:musician\" content=\"http://portal.example/LandingPage.aspx?link=velnetra:participant:{0}\" />", ArtistClassID));
                    break;
                case "participant":
                    imgTitle = ArtistTitle;
                    thirdTitle = String.Format("<span class=\"popis\">"+defText4+":</span> <a href=\"velnetra:participant:{0}\">{1}</a>", ArtistClassID, ArtistTitle);
                    // For an artist the second line is a count: Pocet "42" gives "42 skladeb", or
                    // "42 skladieb" for the Slovak channel.
                    secondTitle = Pocet+defText2;
                    headOutput.Append(String.Format("<meta property=\"og:title\" content=\"{0}\" />", ArtistTitle));
                    headOutput.Append(String.Format("<meta property=\"og:type\" content=\"profile\" />"));
                    headOutput.Append(String.Format("<meta property=\"og:image\" content=\"{0}\" />", Image));
                    headOutput.Append(String.Format("<meta property=\"og:url\" content=\"http://portal.example/LandingPage.aspx?link=velnetra:participant:{0}\" />", ArtistClassID));
                    headOutput.Append(String.Format("<meta property=\"og:audio\" content=\"http://portal.example/LandingPage.aspx?link=velnetra:participant:{0}&play=true\" />", ArtistClassID));

                    break;
                case "playlist":
                    imgTitle = PlaylistTitle;
                    thirdTitle = String.Format("<span class=\"popis\">Playlist:</span><a href=\"velnetra:playlist:{0}\">{1}</a>", PlaylistClassID, PlaylistTitle);
                    // For a playlist the second line names its owner, linked by the user class id.
                    secondTitle = defText1+String.Format(" <a href=\"velnetra:user:{0}\">{1}</a>", UserClassID, UserName);
                    headOutput.Append(String.Format("<meta property=\"og:title\" content=\"{0}\" />", PlaylistTitle));
                    headOutput.Append(String.Format("<meta property=\"og:type\" content=\"music.playlist\" />"));
                    headOutput.Append(String.Format("<meta property=\"og:image\" content=\"{0}\" />", Image));
                    headOutput.Append(String.Format("<meta property=\"og:url\" content=\"http://portal.example/LandingPage.aspx?link=velnetra:playlist:{0}\" />", PlaylistClassID));
                    headOutput.Append(String.Format("<meta property=\"og:audio\" content=\"http://portal.example/LandingPage.aspx?link=velnetra:playlist:{0}&play=true\" />", PlaylistClassID));
                    break;
                // A user record leaves secondTitle empty, so only the user line and the image are
                // shown.
                case "user":
                    imgTitle = UserName;
                    thirdTitle = String.Format("<span class=\"popis\">"+defText3+":</span> <a href=\"velnetra:user:{0}\">{1}</a>", UserClassID, UserName);
                    headOutput.Append(String.Format("<meta property=\"og:title\" content=\"{0}\" />", UserName));
                    headOutput.Append(String.Format("<meta property=\"og:type\" content=\"profile\" />"));
                    headOutput.Append(String.Format("<meta property=\"og:image\" content=\"{0}\" />", Image));
                    headOutput.Append(String.Format("<meta property=\"og:url\" content=\"http://portal.example/LandingPage.aspx?link=velnetra:user:{0}\" />", UserClassID));
                    break;
            }

            
            // LiteralHead receives the tags as raw markup for the page head.
            LiteralHead.Text = headOutput.ToString();

            // TryGetValue leaves sdileniText null when Type is not a key, and the label then shows
            // nothing. Type is never null, because it comes from string.Split; that matters, since
            // TryGetValue throws on a null key.
            string sdileniText;
            (channel == "orangesk" ? sdileniTextySK : sdileniTextyCZ).TryGetValue(Type, out sdileniText);
            LabelNadpis.Text = sdileniText;

            // The Slovak channel fills LiteralArtistSk, and every other channel fills
            // LiteralArtist and LiteralRunText. In both layouts only link is HTML-encoded, because
            // the title pieces are HTML fragments built above.
            switch (channel)
            {
                case "orangesk":
                    
                    string linklin = "";
                    // desc is non-empty only for tracks, so only they get the line break and the
                    // album line.
                    if (desc != "") linklin="<BR/>"+desc;

                    // A 132-pixel image card followed by a two-item list: open the link in an
                    // installed app, or download the app.
                    LiteralArtistSk.Text = "  <div class=\"sample\">" +
                            "  <a href=\"" + HttpUtility.HtmlEncode(link) + "\"><img src=\"" +
                                Image + "\" alt=\"" + imgTitle + "\" height=\"132\" width=\"132\"></a> " +
                            "<div class=\"te\">" +
                            "<span style=\"font-weight:bold;\">" + thirdTitle + "</span> " +
                            "<p>" + secondTitle + linklin + "</p>" +
                            "</div>" +
                            "</div>" +
                            "<ul>" +
                            "<li>Ak už máte aplikáciu VelneTra nainštalovanú na svojom PC, pokračujte <a href=\"" + HttpUtility.HtmlEncode(link) + "\">kliknutím sem</a>.</li>" +
                            "<li>V opačnom prípade si aplikáciu Velnetra môžete zadarmo nainštalovať z <a href=\"http://www.partnerportal.example/app/download\">tejto adresy</a>.</li>" +
                            "</ul>";
                    break;
                default:
                    // The default layout shows a 240-pixel image that opens the link.
                    LiteralArtist.Text = " <a href=\"" + HttpUtility.HtmlEncode(link) + "\"><img src=\"" +
                                Image + "\" alt=\"" + imgTitle + "\" height=\"240\" width=\"240\"></a>";
                    
                    string linklin2 = "";
                    if (desc != "") linklin2 = "<BR/>" + desc;

                    // Text block with the two titles, then two buttons: one opens the link itself,
                    // the other goes to reglink.
                    LiteralRunText.Text = "<div class=\"te\" > " +
     "<h3>" + thirdTitle + "</h3> " +
     "<span class=\"bold\">" + secondTitle + "</span>"+linklin2+" " +
     "</div>  " +

     "<div class=\"landingpagelinks\">  " +
     "Abyste tento link mohli otevřít, potřebujete aplikaci VelneTra.<br/> "+
     "<div style=\"float:left; padding:5px 10px 0px 0px;\"><p style=\"padding:0px; margin:0px;\"><a href=\"" + HttpUtility.HtmlEncode(link) + "\" class=\"btn-blue\">Mám VelneTra</a></p></div>  " +
     "<div style=\"float:left; padding:5px 10px 0px 0px;\"><p style=\"padding:0px; margin:0px;\"><a href=\"" + reglink + "\" class=\"btn-blue\">Chci VelneTra</a></p></div> " +
     "</div>";

     break;
  }
        }

        /// <summary>
        /// Fetches the record for a link from a remote service and splits the plain-text answer on
        /// '|' into 13 positional fields. The order is type; track title and id; album title and
        /// id; artist title and id; playlist title and id; user name and id; image URL; and count.
        /// In the title, name and id fields, "~#~" joins several values and becomes ", ", so
        /// "A~#~B" turns into "A, B". Type, image and count are used as sent. Fields past the 13th
        /// are ignored, so a field cannot itself contain '|'.
        /// </summary>
        public void GetLandingData(string link, out string Type, out string TrackTitle, out string TrackClassID, out string AlbumTitle, out string AlbumClassID, out string ArtistTitle, out string ArtistClassID, out string PlaylistTitle, out string PlaylistClassID, out string UserName, out string UserClassID, out string Image, out string Pocet)
        {
            // The link is URL-encoded so its colons and any & stay inside the single link value:
            // "velnetra:track:12" is sent as "velnetra%3atrack%3a12".
            string url = "http://data.portal.example/LandingData.aspx?link=" + HttpUtility.UrlEncode(link);

            System.Net.WebRequest wrGetURL = System.Net.WebRequest.Create(url);
            string rep;
            // Response and reader are disposed even if reading throws; a WebException from
            // GetResponse is left to the caller.
            using (System.Net.WebResponse objResponse = wrGetURL.GetResponse())
            using (System.IO.StreamReader objReader = new System.IO.StreamReader(objResponse.GetResponseStream()))
                rep = objReader.ReadToEnd();

            // An answer with no '|' splits into one field, which the check below replaces with 13
            // empty fields.
            string[] items = rep.Split('|');
            // An answer without the 13 fields (an empty or error text) counts as an unknown link.
            if (items.Length < 13)
                items = Enumerable.Repeat("", 13).ToArray();
            
            Type = items[0];
            TrackTitle = items[1].Replace("~#~", ", ");
            TrackClassID = items[2].Replace("~#~", ", ");
            AlbumTitle = items[3].Replace("~#~", ", ");
            AlbumClassID = items[4].Replace("~#~", ", ");
            ArtistTitle = items[5].Replace("~#~", ", ");
            ArtistClassID = items[6].Replace("~#~", ", ");
            PlaylistTitle = items[7].Replace("~#~", ", ");
            PlaylistClassID = items[8].Replace("~#~", ", ");
            UserName = items[9].Replace("~#~", ", ");
            UserClassID = items[10].Replace("~#~", ", ");
            Image = items[11];
            Pocet = items[12];
        }
    }
}
